/*
 * Serializable list item describing one parameter: its kind, control type, group, visual value,
 * range, help text and description.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSConfigParametersInfo : SiSListItemInfoBase
    {
        public SiEConfigParameters      m_eParameters;
        public SiEParameterControlType  m_eControlType;
        public SiEParameterGroup        m_eParamterGroup;
        public SiEParameterVisualValue  m_eParameterVisualValue;
        public SiSRangeInfo             m_rangeInfo;
        /// <summary>
        /// Because it is typed as the base class, it can hold any SiSItemInfoBase, such as a
        /// SiSRangeInfo, or null.
        /// </summary>
        public SiSItemInfoBase          m_checkedInfo;
        public string                   m_sHelpText;
        public string                   m_sDescription;
        public bool                     m_bNewParameterMode;
    }
}
