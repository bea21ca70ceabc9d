/*
 * Serializable list item pairing m_sIdentifikation with a description string.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSRecentFileInfo : SiSListItemInfoBase
    {
        public string m_sIdentifikation;
        public string m_sDescription;
    }
}
