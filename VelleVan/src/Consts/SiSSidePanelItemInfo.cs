/*
 * Serializable list item with a kind, nullable slider and toggle flags, a toggle value and a
 * range.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSSidePanelItemInfo:SiSListItemInfoBase
    {
        public SiESidePanelItemType m_eSidePanelItemType;
        public bool?                m_hasSlider;
        public bool?                m_hasToggle;
        public SiSRangeInfo         m_rangeInfo;
        public bool?                m_toggleValue;
        /// <summary>
        /// Unlike the parameterless constructor, this one leaves m_rangeInfo null.
        /// </summary>
        public SiSSidePanelItemInfo(SiESidePanelItemType type)
        {
            m_eSidePanelItemType = type;
        }

        public SiSSidePanelItemInfo()
        {
            m_eSidePanelItemType = SiESidePanelItemType.eSPIT_Unknown;
            // A new SiSRangeInfo has minimum, maximum and value 0, so its IsValid returns false
            // until those are set.
            m_rangeInfo             = new SiSRangeInfo();
        }
    }
}
