/*
 * Serializable list item carrying a single SiEInterfaces value.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSInterfaceDescItem:SiSListItemInfoBase
    {
        public SiEInterfaces m_eInterface;
    }
}
