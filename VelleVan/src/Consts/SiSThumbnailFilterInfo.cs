/*
 * Serializable list item carrying a single ECAIThumbnailFilter value.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSThumbnailFilterInfo : SiSListItemInfoBase
    {
        public ECAIThumbnailFilter m_eThumbnailFilter;
    }
}
