/*
 * Sends stack order details to the native RT-library and raises MessageArrived when such details
 * come back. Post builds a native SiSStackOrderInfo through StackOrderInfoHandle inside a
 * marshal_context that lives only for the call, and the handle keeps the CAM file strings in its
 * own inner context. On the way in, proxy converts the record with the static marshal_as reader,
 * which mirrors the handle field by field. Both directions share marshal_context's encodings:
 * UTF-16 string blocks, bool? as -1/0/1, and lists as a pointer array with count -1 for null.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using msclr.interop;

namespace VelleVan
{
    public partial class SiCAPIMessageGUIStackShowDetailsLevel2 : SiCAPIMessageHandler<Consts.SiSStackOrderInfo>
    {
        /// <summary>
        /// Only the exact SiSStackOrderInfo type is accepted; anything else, a subclass included,
        /// throws ArgumentException.
        /// </summary>
        public override void Post(object obj)
        {
            //safe cast obj to my type
            if (obj.GetType() == typeof(Consts.SiSStackOrderInfo))
            {
                Post((Consts.SiSStackOrderInfo)obj);
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Marshals the stack order and posts it to the RT-library.
        /// </summary>
        public unsafe void Post(Consts.SiSStackOrderInfo data)
        {
            // Disposing the context at the end disposes the handle and with it the record and its
            // CAM file strings, so the pointer is usable only during the native Post.
            using (marshal_context context = new marshal_context())
            {
                SiCRTMessageGUIStackShowDetailsLevel2.Post(context.marshal_as(data));
            }
        }

        #region BaseClass: MessageHandler
        protected unsafe override Delegate CreateProxy()
        {
            return new MsgProxy(proxy);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool RegisterProxyCallback()
        {
            return SiCRTMessageGUIStackShowDetailsLevel2.RegisterCallback(_ipProxy);
        }

        protected override void UnregisterProxyCallback()
        {
            SiCRTMessageGUIStackShowDetailsLevel2.UnregisterCallback(_ipProxy);
        }
        #endregion

        /// <summary>
        /// Marshals the message back and raises MessageArrived; a subscriber's exception goes to
        /// OnError.
        /// </summary>
        private unsafe void proxy(SiCRTMessageGUIStackShowDetailsLevel2* rMessage)
        {
            try
            {
                // marshal_as returns null for a null m_pData, so subscribers can receive a null
                // stack order.
                raise_MessageArrived(marshal_context.marshal_as(rMessage->m_pData));
            }
            catch (Exception ex)
            {
                OnError(this, ex);
            }
        }

        public unsafe delegate void MsgProxy(SiCRTMessageGUIStackShowDetailsLevel2* rMessage);
    }
}

namespace msclr.interop
{

    internal class StackOrderInfoHandle
    : context_node_base, IDisposable
    {
        /// <summary>
        /// Fills a zeroed native record from the managed stack order and hands its address back
        /// through _to_object once every field is set.
        /// </summary>
        public unsafe StackOrderInfoHandle(SiSStackOrderInfo** _to_object, VelleVan.Consts.SiSStackOrderInfo _from_object)
        {
            this.context = new marshal_context();
            SiSStackOrderInfo* ptr = (SiSStackOrderInfo*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(SiSStackOrderInfo)).ToPointer();
            *ptr = default(SiSStackOrderInfo);
            this.toPtr = ptr;
            // Each string gets its own block from alloc_string, and a null managed string becomes
            // a null pointer.
            ptr->m_sStackOrderID = marshal_context.alloc_string(_from_object.m_sStackOrderID);
            ptr->m_sDescription = marshal_context.alloc_string(_from_object.m_sDescription);
            ptr->m_sDate = marshal_context.alloc_string(_from_object.m_sDate);
            // Enums are stored as their int values, which the reader in marshal_context casts
            // back.
            ptr->m_eStatus = (int)_from_object.m_eStatus;
            ptr->m_sMaterialCompany = marshal_context.alloc_string(_from_object.m_sMaterialCompany);
            ptr->m_iMaterialCompanyID = _from_object.m_iMaterialCompanyID;
            ptr->m_sMaterialName = marshal_context.alloc_string(_from_object.m_sMaterialName);
            ptr->m_iMaterialID = _from_object.m_iMaterialID;
            ptr->m_sMaterialType = marshal_context.alloc_string(_from_object.m_sMaterialType);
            ptr->m_iMaterialTypeID = _from_object.m_iMaterialTypeID;
            ptr->m_sBlockName = marshal_context.alloc_string(_from_object.m_sBlockName);
            ptr->m_iBlockID = _from_object.m_iBlockID;
            ptr->m_sTechnican = marshal_context.alloc_string(_from_object.m_sTechnican);
            ptr->m_sDeviceName = marshal_context.alloc_string(_from_object.m_sDeviceName);
            ptr->m_sGUIDStackThumbnail = marshal_context.alloc_string(_from_object.m_sGUIDStackThumbnail);
            ptr->m_dRequiredBlockLength = _from_object.m_dRequiredBlockLength;
            ptr->m_dResidualBlockLength = _from_object.m_dResidualBlockLength;
            ptr->m_bShowBlockLength = _from_object.m_bShowBlockLength;
            ptr->m_sBlockLengthUnit = marshal_context.alloc_string(_from_object.m_sBlockLengthUnit);
            // The three-state flag is stored as -1 for null, 0 for false and 1 for true.
            ptr->m_isOnStackEditCard = marshal_context.from_nullable(_from_object.m_isOnStackEditCard);
            // Each CAM file string is marshalled in this handle's inner context, so the strings
            // live exactly as long as this handle. A null list stores a null array and count -1;
            // two files give a two-slot array and count 2.
            ptr->m_sCAMFiles = (ushort**)context.from_list(_from_object.m_sCAMFiles, s => (IntPtr)context.marshal_as(s), out ptr->m_sCAMFilesCount);
            ptr->m_bUserInputValid = _from_object.m_bUserInputValid;
            ptr->m_eDisplayType = (int)_from_object.m_eDisplayType;
            *_to_object = ptr;
        }

        //---------------------------------------------------------------------------------
        unsafe private void finally_do_delete()
        {
            SiSStackOrderInfo* ptr = this.toPtr;
            if (ptr != null)
            {
                // DestroyStackOrderInfo runs before the delete, so the struct's owned members
                // are released before its memory is freed.
                Module1.DestroyStackOrderInfo(ptr);
                Module1.delete(ptr);
                // Clearing toPtr makes a repeated call a no-op.
                this.toPtr = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // The inner context is disposed in finally, so the CAM file strings are freed even if
            // releasing the record throws. The finalizer path leaves the inner context alone.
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
