/*
 * Serializable list item carrying a single EMillMode value.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSMillModeInfo : SiSListItemInfoBase
    {
        public EMillMode    eMillMode;
    }
}
