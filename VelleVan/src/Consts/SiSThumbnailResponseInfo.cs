/*
 * Serializable plain class, not a list item, with a GUID, a selection type and a destination area.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSThumbnailResponseInfo
    {
        public string m_sGUID;
        public SiEThumbnailSelectionType m_eSelectionType;
        public ECAIAreaType m_eDestinationArea;
    }
}
