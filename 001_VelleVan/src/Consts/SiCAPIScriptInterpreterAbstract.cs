using System;
using VelleVan.Consts;

namespace VelleVan.Consts
{
    #region DataObjects

    /// <summary>
    /// A tagged value. uiDataTypes selects which of the value fields the receiver should read.
    /// </summary>
    [Serializable]
    public class SiSCADValueData
    {
        public uint uiDataTypes;

        public Int32 iVal;
        public string sVal;
        public bool bVal;
        /// <summary>
        /// Nullable, so a three-state value can represent "not set" separately from true or false.
        /// </summary>
        public bool? tsVal;
        public double dVal;
    }
    #endregion


    #region Data for specific message types
    /// <summary>
    /// A request to set one CAD value. eDataObject names the target and ValueData holds the value.
    /// </summary>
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
        /// Wraps the proxy method in a MsgProxy delegate so it can be given to the native message
        /// layer.
        /// </summary>
        protected unsafe override Delegate CreateProxy()
        {
            return new MsgProxy(proxy);
        }

        public unsafe delegate void MsgProxy(SiCRTMessageGUICADSetValueLevel3* rMessage);
    }
    #endregion
}
