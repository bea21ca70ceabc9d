/*
 * Serializable list item pairing a company name with a numeric ID.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSBlockCompanyInfo:SiSListItemInfoBase
    {
        public string m_Name;
        public uint   m_uiID;
    }
}
