using System;
using System.Runtime.InteropServices;
using msclr.interop;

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
		/// Post message to the RT-library
		/// </summary>
		/// <param name="data">Message content</param>
    public unsafe void Post(Consts.SiSCaseInfo data)
    {
      using (marshal_context context = new marshal_context())
      {
        CyRTMessageGUICaseShowDetailsLevel2.Post(context.marshal_as(data));
      }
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
		/// Register the proxy in the RT-library
		/// </summary>
		/// <returns>True if registered</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    protected override bool RegisterProxyCallback()
    {
      return CyRTMessageGUICaseShowDetailsLevel2.RegisterCallback(_ipProxy);
    }
		/// <summary>
		/// Unregister the proxy in the RT-library
		/// </summary>
    protected override void UnregisterProxyCallback()
    {
      CyRTMessageGUICaseShowDetailsLevel2.UnregisterCallback(_ipProxy);
    }
    /// <summary>
    /// Marshal the message and raise MessageArrived; a subscriber's exception goes to OnError
    /// </summary>
    /// <param name="rMessage">Message data structure</param>
    private unsafe void proxy(CyRTMessageGUICaseShowDetailsLevel2* rMessage)
    {
      try
      {
        raise_MessageArrived(marshal_context.marshal_as(rMessage->m_pData));
      }
      catch (Exception ex)
      {
        OnError(this, ex);
      }
    }
    /// <summary>
    /// Callback proxy function called from RT-library
    /// </summary>
    /// <param name="rMessage">Message data structure</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void MsgProxy(CyRTMessageGUICaseShowDetailsLevel2* rMessage);
  }
};
