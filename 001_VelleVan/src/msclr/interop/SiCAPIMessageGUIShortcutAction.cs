using System;
using System.Xml.Serialization;

namespace msclr.interop
{
    /// <summary>
    /// Owns a native shortcut action struct. It is freed with a plain delete and no member cleanup.
    /// </summary>
    internal class ShortcutActionDataHandle
    : context_node_base, IDisposable
    {
        //---------------------------------------------------------------------------------
        unsafe private void finally_do_delete()
        {
            SiSMessageGUIShortcutActionData* ptr = this.toPtr;
            if (ptr != null)
            {
                Module1.delete((void*)ptr);
                // Nulling the pointer makes a repeated release a no-op.
                this.toPtr = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // The context is disposed after the native struct, even if the delete throws.
            if (disposing)
            {
                try { this.finally_do_delete(); }
                finally { this.context.Dispose(); }
            }
            else
            {
                this.finally_do_delete();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe private SiSMessageGUIShortcutActionData* toPtr;
        private readonly marshal_context context;
    }
}

namespace VelleVan
{
    public partial class SiCAPIMessageGUIShortcutAction : SiCAPIMessageHandlerImpl
    {
        /// <summary>
        /// The MsgProxy delegate is the callback entry point passed to the native layer.
        /// </summary>
        protected unsafe override Delegate CreateProxy()
        {
            return new MsgProxy(proxy);
        }

        //next level delegate
        public delegate void MsgDelegate(Consts.SiSMessageGUIShortcutActionData rData);

        public unsafe delegate void MsgProxy(SiCRTMessageGUIShortcutAction* rMessage);
    }
}
