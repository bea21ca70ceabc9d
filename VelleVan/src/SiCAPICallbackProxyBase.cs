using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using MessageBoxResult = System.Windows.MessageBoxResult;
using MessageBoxOptions = System.Windows.MessageBoxOptions;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;

namespace VelleVan
{
	/// <summary>
	/// Base class for callbacks registered at the RT-library by a proxy function
	/// </summary>
	public abstract class SiCAPICallbackProxyBase : IDisposable
	{
		/// <summary>
		/// Error handler
		/// </summary>
		private static ErrorEventHandler errorHandler;
		/// <summary>
		/// Proxy delegate
		/// </summary>
		protected Delegate _proxy;
		/// <summary>
		/// Function pointer of the proxy
		/// </summary>
		protected IntPtr _ipProxy;
		/// <summary>
		/// Handle keeping the proxy alive
		/// </summary>
		protected GCHandle _gchProxy;
		/// <summary>
		/// Registered delegate
		/// </summary>
		protected Delegate _delegate;
		/// <summary>
		/// Create the callback proxy
		/// </summary>
		/// <returns>The proxy</returns>
		protected abstract Delegate CreateProxy();
		/// <summary>
		/// Register the proxy in the RT-library
		/// </summary>
		/// <returns>True if registered</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		protected abstract bool RegisterProxyCallback();
		/// <summary>
		/// Unregister the proxy in the RT-library
		/// </summary>
		protected abstract void UnregisterProxyCallback();
		/// <summary>
		/// Constructor
		/// </summary>
		public SiCAPICallbackProxyBase()
		{
			// A null proxy and zero pointer mark the not-registered state that RegisterImpl and
			// UnregisterImpl test.
			_proxy = null;
			_ipProxy = IntPtr.Zero;
			_delegate = null;
		}

		private void Dispose_Checked()
		{
			// Releases the native registration, the GCHandle and the registered delegate.
			UnregisterImpl();
			_delegate = null;
		}
		/// <summary>
		/// Register a delegate
		/// </summary>
		/// <param name="theDelegate">Delegate</param>
		/// <returns>True if registered</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Register(Delegate theDelegate)
		{
			// Only one delegate may be registered at a time; a second Register returns false
			// without replacing the first, so Unregister must come first.
			if (_delegate != null)
				return false;

			_delegate = theDelegate;
			return RegisterImpl();
		}
		/// <summary>
		/// Unregister the delegate
		/// </summary>
		public virtual void Unregister()
		{
			if (_delegate != null)
			{
				UnregisterImpl();
				_delegate = null;
			}
		}
		/// <summary>
		/// Get the delegate
		/// </summary>
		/// <returns>Delegate</returns>
		public virtual Delegate GetDelegate()
		{
			return _delegate;
		}
		/// <summary>
		/// Set the error callback
		/// </summary>
		/// <param name="handler">Error handler</param>
		public static void SetErrorCallback(ErrorEventHandler handler)
		{
			// A single static handler is shared by all callback proxies; setting it replaces any
			// previous one, and null falls back to the silent path in OnError.
			errorHandler = handler;
		}
		/// <summary>
		/// Report an error
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="ex">Exception</param>
		public static void OnError(object sender, Exception ex)
		{
			if (errorHandler != null)
			{
				errorHandler(sender, new ErrorEventArgs(ex));
			}
			else
			{
				// Without a handler the exception text is marshalled to unmanaged memory and passed
				// to the RT-library's debug output before it is freed.
				IntPtr pMessage = Marshal.StringToHGlobalUni(ex.ToString());
				unsafe
				{
					Module1.OutputDebugStringW((ushort*)pMessage.ToPointer());
				}
				Marshal.FreeHGlobal(pMessage);
			}
		}
		/// <summary>
		/// Create and register the proxy
		/// </summary>
		/// <returns>True if registered</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool RegisterImpl()
		{
			// Registering is idempotent: an existing proxy means the native callback is already in
			// place, so this returns true.
			if (_proxy != null)
				return true;

			Delegate proxy = CreateProxy();
			_proxy = proxy;
			if (proxy != null)
			{
				// The GCHandle stops the garbage collector from collecting the delegate while the
				// native side still calls its function pointer; without it callbacks would hit
				// freed code.
				_gchProxy = GCHandle.Alloc(proxy);
				_ipProxy = Marshal.GetFunctionPointerForDelegate(_proxy);
				if (_ipProxy != IntPtr.Zero)
					return RegisterProxyCallback();
			}
			return false;
		}
		/// <summary>
		/// Unregister and release the proxy
		/// </summary>
		protected virtual void UnregisterImpl()
		{
			if (_proxy != null)
			{
				if (_ipProxy != IntPtr.Zero)
				{
					// The native side must be unregistered before the handle is freed, otherwise a
					// late callback could reach a collected delegate.
					UnregisterProxyCallback();
					_ipProxy = IntPtr.Zero;
				}
				_proxy = null;
				// Free is called only when _proxy was set, which is the only path that allocated
				// the handle, so it is never freed twice.
				_gchProxy.Free();
			}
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
	};
}
