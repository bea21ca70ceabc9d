using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using MessageBoxResult = System.Windows.MessageBoxResult;
using MessageBoxOptions = System.Windows.MessageBoxOptions;
using MessageBoxButton  = System.Windows.MessageBoxButton;
using MessageBoxImage   = System.Windows.MessageBoxImage;

namespace VelleVan
{
	/// <summary>
	/// Handler for msg callbacks and some process callbacks
	/// </summary>
  public abstract class SiICommonAPIHandler : IDisposable
  {
		protected SiICommonAPIHandler()
    {
    }

    private void Dispose_Checked()
    {
    }
    /// <summary>
    /// Dispose
    /// </summary>
    /// <param name="disposing"></param>
    [HandleProcessCorruptedStateExceptions]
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
    /// implements dispose-pattern
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
		/// <summary>
		/// Called when GUI ready for access
		/// </summary>
    public virtual void OnAfterGUIReady()
    { }
		/// <summary>
		/// Get assembly version
		/// </summary>
		/// <returns>Assembly string</returns>
    protected virtual string GetAssemblyVersion()
    {
      // FileVersion is null or empty when the file has no version resource; then the assembly
      // version is used.
      FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
      if (!string.IsNullOrEmpty(fileVersionInfo.FileVersion))
        return fileVersionInfo.FileVersion;
      else
        return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
    }
		/// <summary>
		/// Get the culture
		/// </summary>
		/// <returns>Culture string</returns>
    protected virtual string GetCulture()
    {
      // The UI culture is used, not the formatting culture, e.g. "de-DE".
      return System.Threading.Thread.CurrentThread.CurrentUICulture.ToString();
    }
		/// <summary>
		/// Get the culture lcid
		/// </summary>
		/// <returns>LCID</returns>
    protected virtual Int32 GetCultureLCID()
    {
      // The numeric identifier of the same UI culture, e.g. 1031 for "de-DE".
      return System.Threading.Thread.CurrentThread.CurrentUICulture.LCID;
    }
  }
}
