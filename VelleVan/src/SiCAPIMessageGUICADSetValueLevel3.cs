/*
 * Defines the CAD value payload and the handler that carries it across the native boundary. Post
 * marshals the value record inside a short-lived marshal_context and passes the data object
 * selector as an int. The registered proxy does the reverse for incoming messages, copying the
 * native record into new managed objects and raising MessageArrived.
 */
using System;
using System.Runtime.InteropServices;
using VelleVan.Consts;
using msclr.interop;

namespace VelleVan.Consts
{
    #region DataObjects

    [Serializable]
    public class SiSCADValueData
    {
        public uint uiDataTypes;

        public Int32 iVal;
        public string sVal;
        public bool bVal;
        /// <summary>
        /// The three-state flag, which crosses the boundary as -1, 0 or 1.
        /// </summary>
        public bool? tsVal;
        public double dVal;
    }
    #endregion


    #region Data for specific message types
    [Serializable]
    public class SiSCADSetValueMsgData
    {
        public ECADValueDataObject eDataObject;
        public SiSCADValueData ValueData;


    }
    [Serializable]
    public class SiSCADSetValueResponse
    {
        public ECADValueDataObject eDataObject;
        public SiSCADValueData ValueData;

    }
    #endregion
}

namespace VelleVan
{
    #region Message
    public partial class SiCAPIMessageGUICADSetValueLevel3 : SiCAPIMessageHandler<Consts.SiSCADSetValueMsgData>
    {
        /// <summary>
        /// Accepts only the exact type SiSCADSetValueMsgData.
        /// </summary>
        public override void Post(object obj)
        {
            // The test is for the exact type, so a subclass is rejected with ArgumentException,
            // and a null argument throws NullReferenceException from GetType.
            if (obj.GetType() == typeof(Consts.SiSCADSetValueMsgData))
                Post((Consts.SiSCADSetValueMsgData)obj);
            else
                throw new ArgumentException();
        }

        /// <summary>
        /// Marshals the value and posts it to the RT-library.
        /// </summary>
        public unsafe void Post(Consts.SiSCADSetValueMsgData data)
        {
            // The native copy lives only until the using block ends, so the pointer handed to the
            // RT-library is valid only during its Post call.
            using (marshal_context context = new marshal_context())
            {
                SiCRTMessageGUICADSetValueLevel3.Post((int)data.eDataObject, context.marshal_as(data.ValueData));
            }
        }

        protected unsafe override Delegate CreateProxy()
        {
            return new MsgProxy(proxy);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool RegisterProxyCallback()
        {
            // Registration and UnregisterProxyCallback both pass the same _ipProxy field.
            return SiCRTMessageGUICADSetValueLevel3.RegisterCallback(_ipProxy);
        }

        protected override void UnregisterProxyCallback()
        {
            SiCRTMessageGUICADSetValueLevel3.UnregisterCallback(_ipProxy);
        }

        /// <summary>
        /// Marshals the message back and raises MessageArrived; a subscriber's exception goes to
        /// OnError.
        /// </summary>
        private unsafe void proxy(SiCRTMessageGUICADSetValueLevel3* rMessage)
        {
            try
            {
                // Every field is copied into new managed objects before MessageArrived is raised,
                // so subscribers never hold native memory.
                Consts.SiSCADSetValueMsgData data = new Consts.SiSCADSetValueMsgData();
                data.eDataObject = (ECADValueDataObject)rMessage->m_eDataObject;
                data.ValueData = marshal_context.marshal_as(rMessage->m_pValueData);
                raise_MessageArrived(data);
            }
            catch (Exception ex)
            {
                OnError(this, ex);
            }
        }

        public unsafe delegate void MsgProxy(SiCRTMessageGUICADSetValueLevel3* rMessage);
    }
    #endregion
}
