/*
 * Managed stack order record that crosses the native boundary field by field: StackOrderInfoHandle
 * writes each field into a native record, and marshal_context's static reader fills a new instance
 * from one.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VelleVan.Consts
{
    #region SiSStackOrderInfo
    [Serializable]
    public class SiSStackOrderInfo : SiSListItemInfoBase
    {
        public string m_sStackOrderID;
        public string m_sDescription;
        public string m_sDate;
        [SiCIgnoreValue(SiEStackStatus.eSS_Ignore)]
        public SiEStackStatus m_eStatus;
        public string m_sMaterialCompany;
        public int m_iMaterialCompanyID;
        public string m_sMaterialName;
        public int m_iMaterialID;
        public string m_sMaterialType;
        public int m_iMaterialTypeID;
        public string m_sBlockName;
        public int m_iBlockID;
        public string m_sTechnican;
        public string m_sDeviceName;
        public string m_sGUIDStackThumbnail;
        public double m_dRequiredBlockLength;
        public double m_dResidualBlockLength;
        public bool m_bShowBlockLength;
        public string m_sBlockLengthUnit;
        /// <summary>
        /// Travels as a signed byte, where null, false and true become -1, 0 and 1.
        /// </summary>
        public bool? m_isOnStackEditCard;
        /// <summary>
        /// A null list travels as count -1 and comes back as null, while an empty list comes back
        /// as an empty list.
        /// </summary>
        public List<string> m_sCAMFiles;
        public bool m_bUserInputValid;
        public SiEStackDisplayType m_eDisplayType;
    }
    #endregion

}
