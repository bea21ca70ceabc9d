/*
 * Serializable list item for one option with a detail-view flag, two nullable bool values, two
 * custom strings and a default path.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSConfigOptionInfo : SiSListItemInfoBase
    {
        public SiEConfigOptions     m_eOption;
        public bool                 m_bIsDetailView;
        public bool?                m_boolValue;
        public bool?                m_additionalBoolValue;
        public string               m_sCustomData;
        public string               m_sCustomData2;
        public string               m_sDefaultPath;

        public SiSConfigOptionInfo(SiEConfigOptions type)
        {
            m_eOption = type;
        }

        /// <summary>
        /// The parameterless constructor starts at eCO_OdontogramUSA rather than an unknown member,
        /// while the typed one accepts any option.
        /// </summary>
        public SiSConfigOptionInfo()
        {
            m_eOption = SiEConfigOptions.eCO_OdontogramUSA;
        }
    }
}
