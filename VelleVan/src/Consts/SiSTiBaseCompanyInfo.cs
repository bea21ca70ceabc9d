/*
 * Serializable list item pairing a company name with an unsigned ID.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSTiBaseCompanyInfo:SiSListItemInfoBase
    {
        public string m_Name;
        public uint m_uiID;
    }
}
