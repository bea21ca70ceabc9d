using System;
using System.Runtime.InteropServices;

namespace VelleVan
{
	/// <summary>
	/// Show case details, on off toggle
	/// </summary>
  public partial class CyAPIMessageGUICaseShowDetailsLevel2 : SiCAPIMessageHandler<Consts.SiSCaseInfo>
  {
		/// <summary>
		/// Post message
		/// </summary>
		/// <param name="obj">Message content</param>
    public override void Post(Object obj)
    {
      // The type is compared exactly, so a subclass of SiSCaseInfo is rejected with
      // ArgumentException rather than posted; a null obj throws NullReferenceException here.
      if (obj.GetType() == typeof(Consts.SiSCaseInfo))
        Post((Consts.SiSCaseInfo)obj);
      else
        throw new System.ArgumentException();
    }
		/// <summary>
		/// Create a proxy
		/// </summary>
		/// <returns>The proxy</returns>
		protected override unsafe Delegate CreateProxy()
    {
      // The proxy delegate is kept alive by the base class through a GCHandle once registered; the
      // native side only holds the raw function pointer.
      return new MsgProxy(proxy);
    }
    /// <summary>
    /// Callback proxy function called from RT-library
    /// </summary>
    /// <param name="rMessage">Message data structure</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void MsgProxy(CyRTMessageGUICaseShowDetailsLevel2* rMessage);
  }
};
