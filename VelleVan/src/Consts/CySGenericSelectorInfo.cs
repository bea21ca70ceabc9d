/*
 * Serializable list item with string IDs, a label, status and layer enums, and nullable flags for
 * one generic selector entry.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class CySGenericSelectorInfo : SiSListItemInfoBase
    {
        public string m_sID;
        public string m_sBridgeID;
        public string m_sLabel;
        public string m_sResourceID;
        [SiCIgnoreValue(SiEDockBarElementStatus.eDBES_Ignore)]
        public SiEDockBarGenericElementStatus   m_eElementStatus;

        [SiCIgnoreValue(SiERestorationElementLayer.eREL_Ignore)]
        public SiEGenericElementLayer m_eElementLayer;

        /// <summary>
        /// Nullable flags carry true, false or null; no constructor sets them, so each starts null.
        /// </summary>
        public bool? m_isBridgeSelected;
        public bool? m_isLocked;
        public bool? m_isLabelEnabled;

        [SiCIgnoreValue(SiERestorationMode.eRM_Ignore)]
        public bool? m_isMultilayer;
    }
}
