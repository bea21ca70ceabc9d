using System;
using msclr.interop;

namespace VelleVan
{
	/// <summary>
	/// A D3D image scene of the RT-library's renderer, hosted in a WPF frame
	/// </summary>
  public class SiCAPID3DImageScene : IDisposable
  {
		/// <summary>
		/// Which scene this is
		/// </summary>
    private readonly Consts.ED3DImageScenes m_eD3DScene;
		/// <summary>
		/// The native scene, null until created
		/// </summary>
    private SiCRTD3DImageScene m_pScene;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="eD3DScene">Scene</param>
    public SiCAPID3DImageScene(Consts.ED3DImageScenes eD3DScene)
    {
      m_eD3DScene = eD3DScene;
    }
		/// <summary>
		/// Create the native scene
		/// </summary>
		/// <param name="hwndWPFFrame">Window handle of the WPF frame</param>
		/// <param name="sWndHostName">Name of the window host</param>
		/// <param name="nInitClientWidth">Initial client width</param>
		/// <param name="nInitClientHeight">Initial client height</param>
		/// <returns>This scene, null if the renderer refused it</returns>
    public unsafe SiCAPID3DImageScene Create(IntPtr hwndWPFFrame, string sWndHostName, int nInitClientWidth, int nInitClientHeight)
    {
      using (marshal_context context = new marshal_context())
      {
        m_pScene = SiCRTUserInterfaceManager.CreateScene(m_eD3DScene, (HWND__*)hwndWPFFrame.ToPointer(),
          context.marshal_as(sWndHostName), nInitClientWidth, nInitClientHeight);
      }
      return m_pScene != null ? this : null;
    }
		/// <summary>
		/// Post a message to the scene
		/// </summary>
    public void DispatchPostMessage(int message, IntPtr wParam, IntPtr lParam)
    {
      if (m_pScene != null)
        SiCRTUserInterfaceManager.PostMessage(m_pScene, message, wParam, lParam);
    }
		/// <summary>
		/// Send a message to the scene
		/// </summary>
		/// <returns>Result, zero without a native scene</returns>
    public IntPtr DispatchSendMessage(int message, IntPtr wParam, IntPtr lParam)
    {
      if (m_pScene == null)
        return IntPtr.Zero;
      return SiCRTUserInterfaceManager.SendMessage(m_pScene, message, wParam, lParam);
    }
		/// <summary>
		/// Activate or deactivate the spaceball for this scene
		/// </summary>
		/// <returns>True if done</returns>
    public bool ActivateSpaceball(bool bActivate)
    {
      if (m_pScene == null)
        return false;
      return SiCRTUserInterfaceManager.ActivateSpaceball(m_pScene, bActivate);
    }
		/// <summary>
		/// Is the spaceball active for this scene
		/// </summary>
    public bool IsSpaceballActive()
    {
      return m_pScene != null && SiCRTUserInterfaceManager.IsSpaceballActive(m_pScene);
    }
		/// <summary>
		/// Destroy the native scene
		/// </summary>
    public void Dispose()
    {
      if (m_pScene != null)
      {
        SiCRTUserInterfaceManager.DestroyScene(m_pScene);
        m_pScene = null;
      }
    }
  }
}
