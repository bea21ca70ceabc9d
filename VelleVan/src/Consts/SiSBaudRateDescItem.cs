/*
 * Serializable list item holding one baud rate as an unsigned number.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSBaudRateDescItem  : SiSListItemInfoBase
    {
        public uint m_uiBaudRate;
    }
}
