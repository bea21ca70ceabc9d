/*
 * Serializable list item for one restoration element: IDs, tooth numbers, status, layer, type,
 * design mode, milling device serial, material strings, restoration mode and nullable flags; each
 * numeric and enum field carries SiCIgnoreValue.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSRestorationElementSelectorInfo:SiSListItemInfoBase
    {
        public string m_sRestorationElementID;
        public string m_sBridgeID;

        /// <summary>
        /// The attribute names 0 here, which is also what the int and uint fields hold until set,
        /// because no constructor assigns them.
        /// </summary>
        [SiCIgnoreValue(0)]
        public int m_nToothNumber;

        [SiCIgnoreValue(0)]
        public int m_nLastBridgeToothNumber;

        [SiCIgnoreValue(SiEExtendedDockBarTransformation.eEDBT_Ignore)]
        public SiEExtendedDockBarTransformation m_eExtendedDockBarTransformation;

        [SiCIgnoreValue(SiEDockBarElementStatus.eDBES_Ignore)]
        public SiEDockBarElementStatus              m_eElementStatus;

        [SiCIgnoreValue(SiERestorationElementLayer.eREL_Ignore)]
        public SiERestorationElementLayer           m_eElementLayer;

        [SiCIgnoreValue(EInterfaceRestorationType.eIRT_RestorationUnknown)]
        public EInterfaceRestorationType            m_eType;

        [SiCIgnoreValue(EInterfaceRestorationDesignMode.eIRDM_Unknown)]
        public EInterfaceRestorationDesignMode      m_eDesignMode;

        [SiCIgnoreValue(0)]
        public uint     m_uiMillingDeviceSerialNumber;

        /// <summary>
        /// The nullable flags start null, and so do the three material strings.
        /// </summary>
        public bool?    m_isBridgeSelected;
        public bool?    m_isLocked;
        public string   m_sMaterialCompany;
        public string   m_sMaterialName;
        public string   m_sMaterialType;

        [SiCIgnoreValue(SiERestorationMode.eRM_Ignore)]
        public SiERestorationMode                   m_eRestorationMode;

        public bool?    m_isMultilayer;
    }
}
