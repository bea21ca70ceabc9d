/*
 * Serializable list item for a tooth selector: message mode, start and stop tooth, restoration
 * element and bridge IDs, design mode, restoration type and selection mode.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSToothSelectorItemInfo:SiSListItemInfoBase
    {
        public SiEToothSelectorMessageMode                      m_eMessageMode;            

        /// <summary>
        /// These are signed ints, unlike the uint tooth number in SiSToothInfo, and both start at
        /// 0.
        /// </summary>
        public int                                              m_nStartTooth;
        public int                                              m_nStopTooth;
        public string                                           m_sRestorationElementID;
        public string                                           m_sBridgeID;
        public EInterfaceRestorationDesignMode                  m_eDesignMode;
        public EInterfaceRestorationType                        m_eRestorationType;

        public SiEToothSelectorElementSelectionMode             m_eSelectionMode;

        /// <summary>
        /// Every field gets a start value: the enums their Ignore or Unknown member, both tooth
        /// numbers 0 and both IDs the "##ignore##" string, so neither ID starts null.
        /// </summary>
        public SiSToothSelectorItemInfo()
        {
            m_eDesignMode           = EInterfaceRestorationDesignMode.eIRDM_Unknown;
            m_eRestorationType      = EInterfaceRestorationType.eIRT_RestorationUnknown;
            m_eMessageMode          = SiEToothSelectorMessageMode.eTSMM_Ignore;        
            m_nStartTooth           = 0;
            m_nStopTooth            = 0;
            m_sRestorationElementID = "##ignore##";
            m_sBridgeID             = "##ignore##";
            m_eSelectionMode        =SiEToothSelectorElementSelectionMode.eTSESM_Ignore;
        }
    }
}
