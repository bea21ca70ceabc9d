/*
 * Serializable list item pairing a cursor detail kind with a string value.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSCursorDetailsItemInfo : SiSListItemInfoBase
    {
        public SiECursorDetail  m_eCursorDetail;
        public string           m_sValue;
    }
}
