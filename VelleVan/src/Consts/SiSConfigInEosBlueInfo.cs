/*
 * Serializable list item with a description, an acquisition mode range, one COM port and baud
 * rate, and lists of both kinds of value.
 */
using System;
using System.Collections.Generic;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSConfigInEosBlueInfo : SiSListItemInfoBase
    {
        public string m_sDescription;
        public SiSRangeInfo m_AcquisitionMode;
        public string m_sCOMPort;
        public uint m_uBaudrate;
        
        public List<string> m_aCOMPortList; 
        public List<uint> m_aBaudrateList;
    }
}
