/*
 * Serializable list item with a tooth number, a state and two nullable flags.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSToothInfo : SiSListItemInfoBase
    {
        public uint         m_uiToothNo;
        public SiEToothState    m_eToothState;
        public bool?        m_canBiogenRef;
        public bool?        m_canContralateralCopy;
    }
}
