/*
 * Serializable list item pairing an unsigned scan ID with a name.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSTiScanInfo : SiSListItemInfoBase
    {
        public uint m_uiTiScanID;
        public string m_sTiScanName;
    }
}
