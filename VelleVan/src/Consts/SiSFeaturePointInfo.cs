/*
 * Serializable list item for a feature point with a name, help text, and a flagged interocular
 * distance range.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSFeaturePointInfo : SiSListItemInfoBase
    {
        public SiEFeaturePoint m_eFeaturePoint;
        public string m_sFeaturePointName;
        public string m_sHelpText;
        public bool? m_tsShowInterocularDistance;
        public SiSRangeInfo m_InterocularDistance;
    }
}
