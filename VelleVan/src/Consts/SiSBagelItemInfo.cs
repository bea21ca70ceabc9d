/*
 * Serializable list item that can hold child items of its own type, forming a tree, with a kind
 * and a range.
 */
using System;
using System.Collections.Generic;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSBagelItemInfo:SiSListItemInfoBase
    {
        public SiEBagelItemType     m_eBagelItemType;
        public SiSRangeInfo         m_rangeInfo;

        public List<SiSBagelItemInfo> m_aBagelItemList;

        public SiSBagelItemInfo(SiEBagelItemType type)
        {
            m_eBagelItemType = type;
        }

        /// <summary>
        /// Declaring the typed constructor removes the implicit parameterless one, so this one
        /// keeps it; kind becomes eBIT_Unknown.
        /// </summary>
        public SiSBagelItemInfo()
        {
            m_eBagelItemType = SiEBagelItemType.eBIT_Unknown;
       }
    }
}
