/*
 * Serializable list item for a block with a signed ID, name, company and material names and
 * nAttrs.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSBlockInfo : SiSListItemInfoBase
    {
        public int nID;
        public string sName;
        public string sBlockCompanyName;
        public string sBlockMaterialName;
        public int nAttrs;
    }
}
