/*
 * Serializable list item for a tool aid entry: kind, function, alignment, a range, text and a
 * nullable collapse flag, built through three constructors.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSToolAidItemInfo : SiSListItemInfoBase
    {
        public SiEToolAidItemType   m_eToolAidItemType;
        public SiEToolAidFunction   m_eToolAidFunction;
        public SiEToolAidAlignment  m_eToolAidAlignment;
        public SiSRangeInfo         m_rangeInfo;
        public string               m_sText;
        public bool?                m_canCollapse;

        /// <summary>
        /// Each constructor sets m_sText to the "##ignore##" marker, and m_rangeInfo and
        /// m_canCollapse stay null in all three.
        /// </summary>
        public SiSToolAidItemInfo(SiEToolAidItemType type, SiEToolAidFunction function,SiEToolAidAlignment alignment)
        {
            m_eToolAidItemType  = type;
            m_eToolAidFunction  = function;
            m_eToolAidAlignment = alignment;
            m_sText             = "##ignore##";
        }

        /// <summary>
        /// This matches the three-argument form with the alignment fixed to eTAA_Vertical.
        /// </summary>
        public SiSToolAidItemInfo(SiEToolAidItemType type, SiEToolAidFunction function)
        {
            m_eToolAidItemType          = type;
            m_eToolAidFunction          = function;
            m_eToolAidAlignment         = SiEToolAidAlignment.eTAA_Vertical;
            m_sText                     = "##ignore##";
        }

        /// <summary>
        /// Kind and function become their Unknown members, and alignment again defaults to
        /// vertical.
        /// </summary>
        public SiSToolAidItemInfo()
        {
            m_eToolAidItemType          = SiEToolAidItemType.eTAIT_Unknown;
            m_eToolAidFunction          = SiEToolAidFunction.eTAF_Unknown;
            m_eToolAidAlignment         = SiEToolAidAlignment.eTAA_Vertical;
            m_sText                     = "##ignore##";
        }
    }
}
