/*
 * Serializable value payloads for interface set-value messages: a value record with integer,
 * string and bool slots, and request and response classes that pair it with the data object it
 * targets.
 */
using System;
using VelleVan.Consts;

namespace VelleVan.Consts
{
    #region DataObjects

    [Serializable]
    public class SiSInterfaceValueData
    {
        public uint uiDataTypes;

        public Int32 iVal;
        public string sVal;
        public bool bVal;
    }
    #endregion


    #region Data for specific message types
    [Serializable]
    public class SiSInterfaceSetValueMsgData
    {
        public EInterfaceValueDataObject eDataObject;
        public SiSInterfaceValueData ValueData;

    }
    [Serializable]
    public class SiSInterfaceSetValueResponse
    {
        public EInterfaceValueDataObject eDataObject;
        public SiSInterfaceValueData ValueData;

    }
    #endregion
}
