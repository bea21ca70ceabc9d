/*
 * Serializable list item carrying a single ECAIThumbnailModify value.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSThumbnailModifyInfo : SiSListItemInfoBase
    {
        public ECAIThumbnailModify m_eThumbnailModify;
    }
}
