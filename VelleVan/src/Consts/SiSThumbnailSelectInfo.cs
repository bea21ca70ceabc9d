/*
 * Serializable list item carrying a single ECAIThumbnailSelect value.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSThumbnailSelectInfo : SiSListItemInfoBase
    {
        public ECAIThumbnailSelect m_eThumbnailSelect;
    }
}
