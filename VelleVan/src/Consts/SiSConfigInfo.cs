/*
 * Serializable list item carrying a single SiEConfig value.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSConfigInfo : SiSListItemInfoBase
    {
        public SiEConfig m_eConfig;
    }
}
