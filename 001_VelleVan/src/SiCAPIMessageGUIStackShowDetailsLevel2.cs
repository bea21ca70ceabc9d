using System;
using System.Xml.Serialization;

namespace VelleVan
{
    public partial class SiCAPIMessageGUIStackShowDetailsLevel2 : SiCAPIMessageHandler<Consts.SiSStackOrderInfo>
    {
        /// <summary>
        /// Accepts only the exact type SiSStackOrderInfo. Subclasses also throw. A null obj throws
        /// NullReferenceException before the check.
        /// </summary>
        public override void Post(object obj)
        {
            //safe cast obj to my type
            if (obj.GetType() == typeof(Consts.SiSStackOrderInfo))
            {
                // The cast selects the typed Post overload, so this call does not recurse into
                // this method.
                Post((Consts.SiSStackOrderInfo)obj);
            }
            else
            {
                throw new ArgumentException();
            }
        }

        #region BaseClass: MessageHandler
        /// <summary>
        /// Builds the delegate that the native layer calls with the level-2 stack details message.
        /// </summary>
        protected unsafe override Delegate CreateProxy()
        {
            return new MsgProxy(proxy);
        }
        #endregion

        public unsafe delegate void MsgProxy(SiCRTMessageGUIStackShowDetailsLevel2* rMessage);
    }
}

namespace msclr.interop
{

    /// <summary>
    /// Owns a native stack order struct and its marshal context.
    /// </summary>
    internal class StackOrderInfoHandle
    : context_node_base, IDisposable
    {
        //---------------------------------------------------------------------------------
        unsafe private void finally_do_delete()
        {
            SiSStackOrderInfo* ptr = this.toPtr;
            if (ptr != null)
            {
                {
                    // dby runs before the delete, so the struct's owned members are released
                    // before its memory is freed.
                    SiSStackOrderInfo* nptr = ptr;
                    Module1.dby(nptr);
                    Module1.delete((void*)nptr);
                }
                // Cleared so that a repeated Dispose skips the delete.
                this.toPtr = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // The context is disposed after the native struct, even if native cleanup throws.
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

        unsafe private SiSStackOrderInfo* toPtr;
        private readonly marshal_context context;
    }
}
