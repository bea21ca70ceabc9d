/*
 * Serializable list item for one thumbnail, the entry type of SiSAcqAreaInfo's list: GUID, number,
 * separate date and time strings, area, status, type and flags.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSThumbnailInfo : SiSListItemInfoBase
    {
        public string m_sGUID;
        public string m_sThumbnailNumber;
        public string m_sThumbnailDate;
        public string m_sThumbnailTime;
        public ECAIAreaType m_eAcqArea;
        public ECAIThumbnailArea m_eThumbnailArea;
        public ECAIThumbnailStatus m_eThumbnailStatus;
        public ECAIThumbnailType m_eThumbnailType;
        public bool? m_isReference;
        public bool? m_isDragDropEnabled;
        /// <summary>
        /// This is a plain bool, unlike the nullable flags above, so it defaults to false.
        /// </summary>
        public bool m_bNewThumbnailAvailable;
    }
}
