/*
 * Serializable list item for a stack legend: file name, thumbnail GUID, auto-print flag, order
 * info, a comment and a list of SiSStackJobInfo entries.
 */
using System;
using System.Collections.Generic;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSStackLegendInfo : SiSListItemInfoBase
    {
        public string               m_sFileName;
        public string               m_sGUIDStackThumbnail;
        public bool                 m_bAutoPrint;
        public SiSStackOrderInfo    m_StackOrderInfo;
        public List<SiSStackJobInfo> m_aStackElements;
        public string               m_sLegendComment;
    }
}
