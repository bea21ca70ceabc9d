/*
 * Serializable list item carrying a single SiEStackExport value.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSMillStackExportInfo : SiSListItemInfoBase
    {
        public SiEStackExport m_eStackExport;
    }
}
