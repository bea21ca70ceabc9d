/*
 * Serializable list item for a view option with a kind, slider flag, range, type, mode and a
 * nullable bubble flag.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSViewOptionsItemInfo : SiSListItemInfoBase
    {
        public SiEViewOptionsItemType   m_eViewOptionsItemType;
        
        public bool?                    m_hasSlider;
        public SiSRangeInfo             m_rangeInfo;
        public SiEViewOptionsType       m_eViewOptionsType;
        public SiEViewOptionsMode       m_eViewOptionsMode;
        public bool?                    m_tsShowBubble;

        /// <summary>
        /// Only the kind is set here, so type and mode keep their zero-valued enum default and
        /// m_tsShowBubble stays null; the parameterless constructor instead sets them to Unknown
        /// and false.
        /// </summary>
        public SiSViewOptionsItemInfo(SiEViewOptionsItemType type)
        {
            m_eViewOptionsItemType = type;
        }

        public SiSViewOptionsItemInfo()
        {
            m_eViewOptionsItemType      = SiEViewOptionsItemType.eVOIT_Unknown;
            m_eViewOptionsType          = SiEViewOptionsType.eVOT_Unknown;
            m_eViewOptionsMode          = SiEViewOptionsMode.eVOM_Unknown;
            m_tsShowBubble              = false;
        }
    }
}
