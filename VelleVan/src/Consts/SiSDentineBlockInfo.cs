/*
 * Serializable list item with three shade color lists for top, center and bottom, an incisal edge
 * range and two deviation enums.
 */
using System;
using System.Collections.Generic;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSDentineBlockInfo :  SiSListItemInfoBase
    {
        public List<SiSBlockShadeColorInfo> m_aTopColors;
        public List<SiSBlockShadeColorInfo> m_aCenterColors;
        public List<SiSBlockShadeColorInfo> m_aBottomColors;
        public SiSRangeInfo         m_riIncisalEdge;
        public SiEColorDeviation    m_eIncisalDeviation;
        public SiEColorDeviation    m_eCervicalDeviation;
        /// <summary>
        /// Each of the two deviation enums has its own nullable enable flag.
        /// </summary>
        public bool?                isIncisalDeviationEnabled;
        public bool?                isCervicalDeviationEnabled;
    }
}
