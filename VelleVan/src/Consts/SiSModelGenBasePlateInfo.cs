/*
 * Serializable list item carrying a single SiEInterfaceModelGenBaseplate value.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSModelGenBasePlateInfo : SiSListItemInfoBase
    {
        public SiEInterfaceModelGenBaseplate m_ePlateType;
    }
}
