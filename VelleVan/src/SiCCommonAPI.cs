using VelleVan.Consts;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VelleVan
{
  /// <summary>
  /// Generic singleton base: each closed type T gets its own static instance created through new(),
  /// so T needs a public parameterless constructor.
  /// </summary>
  public class SiCCommonAPI<theClass>: IDisposable where theClass:new()
  {
    #region static

    /// <summary>
    /// sinlgton
    /// </summary>
    private static readonly theClass instance = new theClass();
    /// <summary>
    /// Getter
    /// </summary>
    public static theClass Instance { get { return instance; } }

    #endregion
		/// <summary>
		/// true if required the application is requried for initialization
		/// </summary>
    protected bool m_bAppRequirements;
		/// <summary>
		/// true if instance was initialized
		/// </summary>
    protected bool m_bInstanceInitialized;
		/// <summary>
		/// true if GUI initalized
		/// </summary>
    protected bool m_bGUIStarted;
		/// <summary>
		/// Constructor
		/// </summary>
    protected SiCCommonAPI()
    {
			// The application requirement defaults to on; callers must call
			// SetAppRequirements(false) to opt out.
			m_bAppRequirements = true;
      m_bInstanceInitialized = false;
      m_bGUIStarted = false;
    }

    private void Dispose_Checked()
    {
    }
		/// <summary>
		/// Get the handler
		/// </summary>
		/// <returns>Handler, null if not provided</returns>
    public virtual SiICommonAPIHandler GetHandler()
    {
      // The base class supplies no handler; derived singletons override this to return one.
      return null;
    }
		/// <summary>
		/// If API instance has been initialized
		/// </summary>
		/// <returns>True if initialized</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool IsInstanceInitialized()
    {
      return m_bInstanceInitialized;
    }
		/// <summary>
		/// If GUI is initialized
		/// </summary>
		/// <returns>True if GUI initialized</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool IsGUIStarted()
    {
      return m_bGUIStarted;
    }
		/// <summary>
		/// If initialized is required by the application
		/// </summary>
		/// <returns>True if required</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool IsAppRequirements()
    {
      return m_bAppRequirements;
    }
		/// <summary>
		/// Set the GUI requirement
		/// </summary>
		/// <param name="bAppRequirements">True of GUI is required by applciaton</param>
    public virtual void SetAppRequirements([MarshalAs(UnmanagedType.U1)] Boolean bAppRequirements)
    {
      m_bAppRequirements = bAppRequirements;
    }
    /// <summary>
    /// Dispose
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
    {
      if (disposing)
      {
        Dispose_Checked();
      }
      else
      {
        Dispose_Checked();
      }
    }
    /// <summary>
    /// Implements the dispose pattern
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
