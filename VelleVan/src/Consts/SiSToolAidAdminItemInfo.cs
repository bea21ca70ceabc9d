/*
 * Adds a design mode and a restoration type to SiSToolAidItemInfo; the base parameterless
 * constructor runs first, and then both new fields become Unknown.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSToolAidAdminItemInfo : SiSToolAidItemInfo
    {
        public EInterfaceRestorationDesignMode m_eDesignMode;
        public EInterfaceRestorationType m_eRestorationType;

        public SiSToolAidAdminItemInfo()
        {
            m_eDesignMode = EInterfaceRestorationDesignMode.eIRDM_Unknown;
            m_eRestorationType = EInterfaceRestorationType.eIRT_RestorationUnknown;
        }
    }
}
