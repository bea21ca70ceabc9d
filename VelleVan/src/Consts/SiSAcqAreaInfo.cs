/*
 * Serializable list item for one area: its type, destination type, selection type, a list of
 * thumbnail items and nullable state flags.
 */
using System;
using System.Collections.Generic;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSAcqAreaInfo : SiSListItemInfoBase
    {
        public ECAIAreaType             m_eAreaType;
        /// <summary>
        /// No constructor creates this list, so it is null until assigned.
        /// </summary>
        public List<SiSThumbnailInfo>   m_thumbnailList;
        public bool?                    m_isObligatory;
        public SiEAreaSelectionType     m_eSelectionType;
        public ECAIAreaType             m_eDestinationAreaType;
        public bool?                    m_isThumbnailBarActive;
        public bool?                    m_isLocked;
        public bool?                    m_hasUnmergedClusters;
        public bool?                    m_isDragable;
    }
}
