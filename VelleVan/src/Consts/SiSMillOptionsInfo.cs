/*
 * Serializable list item carrying a single EMillOptions value.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSMillOptionsInfo : SiSListItemInfoBase
    {
        public EMillOptions     eMillOptions;
    }
}
