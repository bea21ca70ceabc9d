/*
 * Carries a shortcut action across the native boundary in both directions.
 * ShortcutActionDataHandle turns the managed action into a native record that holds only the
 * action code, and the marshal_context in Post owns it. Incoming messages reach proxy, which
 * copies the record back and calls the single delegate kept by SiCAPIMessageHandlerImpl.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace msclr.interop
{
    internal class ShortcutActionDataHandle
    : context_node_base, IDisposable
    {
        /// <summary>
        /// The record is allocated with AllocHGlobal, and only m_eAction is assigned, stored as the
        /// enum's int value.
        /// </summary>
        public unsafe ShortcutActionDataHandle(SiSMessageGUIShortcutActionData** _to_object, VelleVan.Consts.SiSMessageGUIShortcutActionData _from_object)
        {
            this.context = new marshal_context();
            SiSMessageGUIShortcutActionData* ptr = (SiSMessageGUIShortcutActionData*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(SiSMessageGUIShortcutActionData)).ToPointer();
            ptr->m_eAction = (int)_from_object.m_eAction;
            this.toPtr = ptr;
            *_to_object = ptr;
        }

        //---------------------------------------------------------------------------------
        unsafe private void finally_do_delete()
        {
            // toPtr is cleared after the delete, so a second call finds null and frees nothing.
            SiSMessageGUIShortcutActionData* ptr = this.toPtr;
            if (ptr != null)
            {
                Module1.delete(ptr);
                this.toPtr = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Explicit disposal frees the record and then, in finally, the inner context; the
            // finalizer path frees only the record.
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
        /// Accepts only the exact type SiSMessageGUIShortcutActionData.
        /// </summary>
        public override void Post(object obj)
        {
            // Exact-type test: derived types throw ArgumentException, and null throws from
            // GetType.
            if (obj.GetType() == typeof(Consts.SiSMessageGUIShortcutActionData))
                Post((Consts.SiSMessageGUIShortcutActionData)obj);
            else
                throw new ArgumentException();
        }

        /// <summary>
        /// Marshals the action and posts it to the RT-library.
        /// </summary>
        public unsafe void Post(Consts.SiSMessageGUIShortcutActionData data)
        {
            // The native record is freed when the using block ends, right after the RT-library's
            // Post returns.
            using (msclr.interop.marshal_context context = new msclr.interop.marshal_context())
            {
                SiCRTMessageGUIShortcutAction.Post(context.marshal_as(data));
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool RegisterProxyCallback()
        {
            return SiCRTMessageGUIShortcutAction.RegisterCallback(_ipProxy);
        }

        protected override void UnregisterProxyCallback()
        {
            SiCRTMessageGUIShortcutAction.UnregisterCallback(_ipProxy);
        }

        /// <summary>
        /// Marshals the message back and calls the registered delegate; its exception goes to
        /// OnError.
        /// </summary>
        private unsafe void proxy(SiCRTMessageGUIShortcutAction* rMessage)
        {
            try
            {
                // If no delegate is registered, or the stored one is of another delegate type, the
                // as-cast yields null and the message is dropped without error.
                MsgDelegate handler = GetDelegate() as MsgDelegate;
                if (handler != null)
                    handler(msclr.interop.marshal_context.marshal_as(rMessage->m_pData));
            }
            catch (Exception ex)
            {
                // Errors from marshaling or from the handler go to OnError instead of propagating
                // into the native caller.
                OnError(this, ex);
            }
        }

        protected unsafe override Delegate CreateProxy()
        {
            return new MsgProxy(proxy);
        }

        //next level delegate
        public delegate void MsgDelegate(Consts.SiSMessageGUIShortcutActionData rData);

        public unsafe delegate void MsgProxy(SiCRTMessageGUIShortcutAction* rMessage);
    }
}
