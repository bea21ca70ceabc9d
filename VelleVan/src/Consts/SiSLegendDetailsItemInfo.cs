/*
 * Serializable list item pairing a legend detail kind with a string value.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSLegendDetailsItemInfo : SiSListItemInfoBase
    {
        public SiELegendDetail  m_eLegendDetail;
        public string           m_sValue;
    }
}
