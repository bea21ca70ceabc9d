/*
 * Serializable list item for a shade color: ID, group ID, name and a hex RGB string.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
        public class SiSBlockShadeColorInfo : SiSListItemInfoBase
    {
        public uint m_uiShadeColorID;
        public uint m_uiShadeGroupID;
        public string m_ShadeColorName;
        public string m_ShadeColorHEXRGB;
    }
}
