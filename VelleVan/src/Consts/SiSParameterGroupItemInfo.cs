/*
 * Serializable list item naming a parameter group; the parameterless constructor starts at
 * ePG_Unknown, and the other takes any group.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSParameterGroupItemInfo : SiSListItemInfoBase
    {
        public SiEParameterGroup    m_eParameterGroupType;

        public SiSParameterGroupItemInfo(SiEParameterGroup type)
        {
            m_eParameterGroupType = type;
        }

        public SiSParameterGroupItemInfo()
        {
            m_eParameterGroupType = SiEParameterGroup.ePG_Unknown;
        }
    }
}
