/*
 * Serializable list item pairing an area type with a nullable content flag.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSAcqAddAreaInfo : SiSListItemInfoBase
    {
        public ECAIAreaType m_eAreaType;
        public bool? m_hasContent;
    }
}
