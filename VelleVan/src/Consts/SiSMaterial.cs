/*
 * Serializable list item pairing a material ID with its name.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSMaterial:SiSListItemInfoBase
    {
        public uint     m_uiMaterialID;
        public string   m_MaterialName;
    }
}
