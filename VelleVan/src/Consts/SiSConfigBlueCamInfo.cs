/*
 * Serializable list item with a description, a range for acquisition mode and two nullable option
 * flags.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSConfigBlueCamInfo : SiSListItemInfoBase
    {
        public string       m_sDescription;
        public SiSRangeInfo m_AcquisitionMode;

        public bool?        m_deleteAutomatically;
        public bool?        m_registerWithAll;
    }
}
