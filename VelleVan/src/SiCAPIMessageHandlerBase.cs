using System;

namespace VelleVan
{
  /// <summary>
  /// Base class of the message handlers: a callback proxy that also posts messages
  /// </summary>
  public abstract class SiCAPIMessageHandlerBase : SiCAPICallbackProxyBase
  {
		/// <summary>
		/// Post message
		/// </summary>
		/// <param name="obj">Message content</param>
    public abstract void Post(Object obj);
		/// <summary>
		/// Unregister a delegate
		/// </summary>
		/// <param name="theDelegate">Delegate</param>
    public abstract void Unregister(Delegate theDelegate);
		/// <summary>
		/// Unregister all delegates
		/// </summary>
    public abstract void UnregisterAll();
  }
}
