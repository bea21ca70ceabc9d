using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;
using VelleVan.Consts;
using msclr.interop;

namespace VelleVan
{
	/// <summary>
	/// Callbacks are implemented with proxy functions received by the Modulebasis.
	/// The proxy function will prepare the parameters and calls the registered delegate.
	/// </summary>
	/// <summary>
	/// Callback wrapper for ui callbacks
	/// </summary>
  public partial class SiCAPIShowUserNotificationCallback : SiCAPICallbackProxyBase
  {
    /// <summary>
    /// Proxy function used in RT-library
    /// </summary>
    /// <param name="rData">Notification data</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void Proxy(SiSUserNotificationData* rData);
		/// <summary>
		/// Callback used from other applications
		/// </summary>
		/// <param name="rData">Notification data</param>
    public delegate void Delegate(Consts.SiSUserNotificationData rData);

		/// <summary>
		/// Constructor
		/// </summary>
    public SiCAPIShowUserNotificationCallback()
    {
    }
		/// <summary>
		/// Create the callback proxy
		/// </summary>
		/// <returns>The proxy</returns>
    protected override unsafe System.Delegate CreateProxy()
    {
      // The base class pins this delegate with a GCHandle before passing its function pointer to
      // the RT-library.
      return new Proxy(this.proxy);
    }
		/// <summary>
		/// Register the proxy in the RT-library
		/// </summary>
		/// <returns>True if registered</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    protected override bool RegisterProxyCallback()
    {
      return SiCRTUserInterfaceManager.RegisterShowUserNotificationCallback(_ipProxy);
    }
		/// <summary>
		/// Unregister the proxy in the RT-library
		/// </summary>
    protected override void UnregisterProxyCallback()
    {
      SiCRTUserInterfaceManager.UnregisterShowUserNotificationCallback(_ipProxy);
    }
		/// <summary>
		/// Call the registered delegate and write its result back for the RT-library
		/// </summary>
		/// <param name="rData">Notification data</param>
    private unsafe void proxy(SiSUserNotificationData* rData)
    {
      Consts.SiSUserNotificationData data = marshal_context.marshal_as(rData);
      ((Delegate)_delegate)(data);
      rData->m_eResult = (int)data.m_eResult;
    }
  }
	/// <summary>
	/// Callback wrapper for system information manager callback
	/// </summary>
  public partial class SiCAPIGetSystemInformationManagerValueCallback : SiCAPICallbackProxyBase
  {
		/// <summary>
		/// Proxy function used in RT-library
		/// </summary>
		/// <param name="rData">MAnager data</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void Proxy(SiSSystemInformationManagerData* rData);
		/// <summary>
		/// Callback used from other applications
		/// </summary>
		/// <param name="rData">MAnager data structure</param>
    public delegate void Delegate(Consts.SiSSystemInformationManagerData rData);

		/// <summary>
		/// Constructor
		/// </summary>
    public SiCAPIGetSystemInformationManagerValueCallback()
    {
    }
		/// <summary>
		/// Create the callback proxy
		/// </summary>
		/// <returns>The proxy</returns>
    protected override unsafe System.Delegate CreateProxy()
    {
      // As with the notification callback, the base class keeps this proxy alive for as long as it
      // is registered.
      return new Proxy(this.proxy);
    }
		/// <summary>
		/// Register the proxy in the RT-library
		/// </summary>
		/// <returns>True if registered</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    protected override bool RegisterProxyCallback()
    {
      return SiCRTUserInterfaceManager.RegisterGetSystemInformationManagerValueCallback(_ipProxy);
    }
		/// <summary>
		/// Unregister the proxy in the RT-library
		/// </summary>
    protected override void UnregisterProxyCallback()
    {
      SiCRTUserInterfaceManager.UnregisterGetSystemInformationManagerValueCallback(_ipProxy);
    }
		/// <summary>
		/// Call the registered delegate and write its value back; the RT-library frees the value
		/// </summary>
		/// <param name="rData">Manager data</param>
    private unsafe void proxy(SiSSystemInformationManagerData* rData)
    {
      Consts.SiSSystemInformationManagerData data = marshal_context.marshal_as(rData);
      ((Delegate)_delegate)(data);
      rData->m_sValue = marshal_context.alloc_string(data.m_sValue);
    }
  }
	/// <summary>
	/// GUI components can register
	/// </summary>
  public sealed partial class SiCAPIUserInterfaceManager : IDisposable
  {
		/// <summary>
		/// Is initialized
		/// </summary>
    protected bool                       m_bInited;
		/// <summary>
		/// D3D image scenes
		/// </summary>
		protected readonly Dictionary<Consts.ED3DImageScenes, SiCAPID3DImageScene> m_dictScenes = new Dictionary<Consts.ED3DImageScenes, SiCAPID3DImageScene>();
		/// <summary>
		/// ShowUserNotification-Callback
		/// </summary>
		protected readonly SiCAPIShowUserNotificationCallback  m_showUserNotificationCallback = new SiCAPIShowUserNotificationCallback();
		/// <summary>
		/// SystemInformationMAnagerGetStringValue-Callback
		/// </summary>
		protected readonly SiCAPIGetSystemInformationManagerValueCallback  m_getSystemInformationManagerValueCallback = new SiCAPIGetSystemInformationManagerValueCallback();

    private void Dispose_Checked()
    {
    }
		/// <summary>
		/// Initialize the instance
		/// </summary>
		/// <returns>False if already initialized</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool InitInstance()
    {
      // The flag only guards against a second init; ExitInstance does not reset it, so a later
      // InitInstance still returns false.
      if (m_bInited)
        return false;

      m_bInited = true;
      return true;
    }
		/// <summary>
		/// Release the scenes and the delegates
		/// </summary>
    public void ExitInstance()
    {
      // The preview scene is destroyed before the main scene; destroying a scene that is absent is
      // a no-op.
      DestroyD3DImageScene(Consts.ED3DImageScenes.eD3DIS_3DPreview);
      DestroyD3DImageScene(Consts.ED3DImageScenes.eD3DIS_Main);
      // Delegates are unregistered after the scenes are gone, which releases the native proxies of
      // both internal callbacks.
      UnregisterDelegates();
    }
		/// <summary>
		/// Is initialized
		/// </summary>
		/// <returns>True if initialized</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsInited()
    {
      return m_bInited;
    }
		/// <summary>
		/// Create a D3D image scene, or get the existing one
		/// </summary>
		/// <param name="eD3DScene">Scene</param>
		/// <param name="hwndWPFFrame">Window handle of the WPF frame</param>
		/// <param name="sWndHostName">Name of the window host</param>
		/// <param name="nInitClientWidth">Initial client width</param>
		/// <param name="nInitClientHeight">Initial client height</param>
		/// <returns>The scene, null if creation failed</returns>
    public SiCAPID3DImageScene CreateD3DImageScene(Consts.ED3DImageScenes eD3DScene, IntPtr hwndWPFFrame, string sWndHostName, int nInitClientWidth, int nInitClientHeight)
    {
      // At most one scene per enum value: an existing scene is returned unchanged and the new size
      // and handle arguments are ignored.
      SiCAPID3DImageScene scene = GetD3DImageScene(eD3DScene);
      if (scene != null)
        return scene;

      scene = new SiCAPID3DImageScene(eD3DScene);
      // A failed Create leaves the scene out of the dictionary, and the new object is not disposed
      // here.
      if (scene.Create(hwndWPFFrame, sWndHostName, nInitClientWidth, nInitClientHeight) != null)
      {
        m_dictScenes.Add(eD3DScene, scene);
        // Only the main scene takes the 3D mouse when it is created; this deactivates it on the
        // preview scene.
        if (eD3DScene == Consts.ED3DImageScenes.eD3DIS_Main)
          ActivateSpaceball(Consts.ED3DImageScenes.eD3DIS_Main);
        return scene;
      }
      return null;
    }
		/// <summary>
		/// Get a D3D image scene
		/// </summary>
		/// <param name="eD3DScene">Scene</param>
		/// <returns>The scene, null if not created</returns>
    public SiCAPID3DImageScene GetD3DImageScene(Consts.ED3DImageScenes eD3DScene)
    {
      // Missing keys return null, so callers can treat null as "not created".
      if (!m_dictScenes.ContainsKey(eD3DScene))
        return null;

      SiCAPID3DImageScene scene = null;
      if (m_dictScenes.TryGetValue(eD3DScene, out scene))
        return scene;
      return null;
    }
		/// <summary>
		/// Destroy a D3D image scene
		/// </summary>
		/// <param name="eD3DScene">Scene</param>
    public void DestroyD3DImageScene(Consts.ED3DImageScenes eD3DScene)
    {
      SiCAPID3DImageScene scene = GetD3DImageScene(eD3DScene);
      // Removed before disposal so the scene cannot be found while it is being disposed; an
      // unknown key is simply ignored.
      m_dictScenes.Remove(eD3DScene);
      if (scene != null)
        scene.Dispose();
    }
		/// <summary>
		/// Post a message to a scene
		/// </summary>
		/// <param name="eD3DScene">Scene</param>
		/// <param name="message">Message</param>
		/// <param name="wParam">WParam</param>
		/// <param name="lParam">LParam</param>
    public void DispatchPostMessage(Consts.ED3DImageScenes eD3DScene, int message, IntPtr wParam, IntPtr lParam)
    {
      // Posting to a missing scene is silently dropped.
      SiCAPID3DImageScene scene = GetD3DImageScene(eD3DScene);
      if (scene != null)
        scene.DispatchPostMessage(message, wParam, lParam);
    }
		/// <summary>
		/// Send a message to a scene
		/// </summary>
		/// <param name="eD3DScene">Scene</param>
		/// <param name="message">Message</param>
		/// <param name="wParam">WParam</param>
		/// <param name="lParam">LParam</param>
		/// <returns>Result, zero if the scene does not exist</returns>
    public IntPtr DispatchSendMessage(Consts.ED3DImageScenes eD3DScene, int message, IntPtr wParam, IntPtr lParam)
    {
      SiCAPID3DImageScene scene = GetD3DImageScene(eD3DScene);
      if (scene == null)
        return IntPtr.Zero;
      return scene.DispatchSendMessage(message, wParam, lParam);
    }
		/// <summary>
		/// Is the spaceball active for a scene
		/// </summary>
		/// <param name="eD3DScene">Scene</param>
		/// <returns>True if active</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsSpaceballActive(Consts.ED3DImageScenes eD3DScene)
    {
      SiCAPID3DImageScene scene = GetD3DImageScene(eD3DScene);
      if (scene == null)
        return false;
      return scene.IsSpaceballActive();
    }
		/// <summary>
		/// Activate the spaceball for a scene, deactivate it for the others
		/// </summary>
		/// <param name="eD3DScene">Scene</param>
		/// <returns>True if activated</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool ActivateSpaceball(Consts.ED3DImageScenes eD3DScene)
    {
      // Every scene is deactivated first so that at most one scene holds the 3D mouse, even when
      // the target does not exist.
      SiCAPID3DImageScene previewScene = GetD3DImageScene(Consts.ED3DImageScenes.eD3DIS_3DPreview);
      if (previewScene != null)
        previewScene.ActivateSpaceball(false);

      SiCAPID3DImageScene mainScene = GetD3DImageScene(Consts.ED3DImageScenes.eD3DIS_Main);
      if (mainScene != null)
        mainScene.ActivateSpaceball(false);

      SiCAPID3DImageScene scene = GetD3DImageScene(eD3DScene);
      // A missing target leaves no scene active and returns false.
      if (scene == null)
        return false;
      return scene.ActivateSpaceball(true);
    }
		/// <summary>
		/// Register a delegate of the internal used callbacks
		/// </summary>
		/// <param name="theDelegate">Delegate</param>
		/// <returns>True if registered</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool RegisterDelegate(System.Delegate theDelegate)
    {
      // The exact delegate type picks the wrapper; other types, including subclasses, return
      // false. A null delegate throws.
      if (theDelegate.GetType() == typeof(SiCAPIShowUserNotificationCallback.Delegate))
        return m_showUserNotificationCallback.Register(theDelegate);

      if (theDelegate.GetType() == typeof(SiCAPIGetSystemInformationManagerValueCallback.Delegate))
        return m_getSystemInformationManagerValueCallback.Register(theDelegate);

      return false;
    }
		/// <summary>
		/// Unregister a delegate of the internal used callbacks
		/// </summary>
		/// <param name="theDelegate">Delegate</param>
    public void UnregisterDelegate(System.Delegate theDelegate)
    {
      // Any delegate of the matching type unregisters the stored one; the instance passed in is
      // not compared with it.
      if (theDelegate.GetType() == typeof(SiCAPIShowUserNotificationCallback.Delegate))
        m_showUserNotificationCallback.Unregister();

      if (theDelegate.GetType() == typeof(SiCAPIGetSystemInformationManagerValueCallback.Delegate))
        m_getSystemInformationManagerValueCallback.Unregister();
    }
		/// <summary>
		/// Unregister the delegates of both internal used callbacks
		/// </summary>
    public void UnregisterDelegates()
    {
      m_showUserNotificationCallback.Unregister();
      m_getSystemInformationManagerValueCallback.Unregister();
    }

    #region static

		/// <summary>
		/// singleton
		/// </summary>
    private static readonly SiCAPIUserInterfaceManager instance = new SiCAPIUserInterfaceManager();
		/// <summary>
		/// Getter
		/// </summary>
    public static SiCAPIUserInterfaceManager Instance{get{return instance;}}
    /// <summary>
    /// Dispose
    /// </summary>
    /// <param name="disposing"></param>
    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
    {
      // The notification callback is disposed after the system information callback, and the
      // nested finally blocks make sure it runs even if the first one throws.
      if (disposing)
      {
        try
        {
          Dispose_Checked();
        }
        finally
        {
					try
					{
						// Internal used callbacks
						m_getSystemInformationManagerValueCallback.Dispose();
					}
					finally
					{
						try
						{
							m_showUserNotificationCallback.Dispose();
						}
						finally
						{
						}
					}
        }
      }
      else
      {
        Dispose_Checked();
      }
    }
    /// <summary>
    /// implements dispose-pattern
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
