using System;

namespace VelleVan.Consts
{
    /// <summary>
    /// One live view option entry.
    /// </summary>
    [Serializable]
    public class SiSAcqLiveViewOptionInfo : SiSListItemInfoBase
    {
        public SiEAcqLiveViewOption m_eOption;
    }
}
