/*
 * Serializable list item pairing an unsigned ID with a name.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSTiBase:SiSListItemInfoBase
    {
        public uint m_uiTiBaseID;
	    public string m_sTiBaseName;
    }
}
