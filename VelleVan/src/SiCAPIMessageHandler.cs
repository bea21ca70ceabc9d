using System;

namespace VelleVan
{
  /// <summary>
	/// Base class for all C# message handler
	/// </summary>
  public abstract class SiCAPIMessageHandler<TData> : SiCAPIMessageHandlerBase
  {
    private MsgDelegate messageArrived;
		/// <summary>
		/// Delegate for message callback
		/// </summary>
		/// <param name="data">Message content</param>
		public delegate void MsgDelegate(TData data);
		/// <summary>
		/// Event for message callback
		/// </summary>
    public event MsgDelegate MessageArrived
    {
			add 
			{
        // The native proxy is registered as soon as the first subscriber is added; later adds hit
        // the idempotent path in RegisterImpl.
        messageArrived += value;
        if (messageArrived != null)
        {
          // A failed native registration throws, but the subscriber has already been added to
          // messageArrived and stays there.
          if (!RegisterImpl())
            throw new System.InvalidOperationException("Register to RT failed");
        }
      }
      remove 
			{
        // Removing the last subscriber releases the native proxy, so no callbacks arrive with
        // nobody listening.
        messageArrived -= value;
        if (messageArrived == null)
          UnregisterImpl();
      }
    }
		/// <summary>
		/// Event trigger
		/// </summary>
		/// <param name="data">Message content</param>
    protected void raise_MessageArrived(TData data)
    { 
			// Copying to a local keeps a concurrent remove from nulling the field between the
			// check and the call.
			var evt = messageArrived;
			if (evt != null)
			  evt(data); 
		}
		/// <summary>
		/// Register
		/// </summary>
		/// <param name="theDelegate">Delegate</param>
		/// <returns>OK</returns>
		public override bool Register(Delegate theDelegate)
    {
      // Always returns true; a failed native registration surfaces as the
      // InvalidOperationException from the event adder instead.
      MessageArrived += (MsgDelegate)theDelegate;
      return true;
    }
		/// <summary>
		/// Unregsiter
		/// </summary>
		/// <param name="theDelegate">Delegate</param>
    public override void Unregister(Delegate theDelegate)
    {
      MessageArrived -= (MsgDelegate)theDelegate;
    }
		/// <summary>
		/// Unregster all
		/// </summary>
    public override void UnregisterAll()
    {
      // Clears every subscriber at once without going through remove, so the native proxy is
      // released explicitly here.
      messageArrived = null;
      UnregisterImpl();
    }
		/// <summary>
		/// Get the delegate
		/// </summary>
		/// <returns>Delegate</returns>
    public override Delegate GetDelegate()
    {
      return messageArrived;
    }
  }
}
