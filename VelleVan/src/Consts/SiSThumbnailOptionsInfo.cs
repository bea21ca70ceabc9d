/*
 * Serializable list item carrying a single ECAIThumbnailOptions value.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSThumbnailOptionsInfo : SiSListItemInfoBase
    {
        public ECAIThumbnailOptions m_eThumbnailOptions;
    }
}
