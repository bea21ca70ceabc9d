/*
 * Serializable list item describing one job in a stack: dentist, order, patient, technician and
 * date strings, restoration and material data, status, thumbnail GUID, IDs, export data and flags.
 */
using System;

namespace VelleVan.Consts
{
    [Serializable]
    public class SiSStackJobInfo : SiSListItemInfoBase
    {
        public string                               m_sStackJobID;
        public string                               m_sDentist;
        public string                               m_sOrdernumber;
        public string                               m_sPatient;
        public string                               m_sTechnican;
        public string                               m_sDate;
        public string                               m_sRestorationElementID;
        
        /// <summary>
        /// Three fields carry SiCIgnoreValue: these two with their Unknown members, and the job
        /// status with eJS_Ignore.
        /// </summary>
        [SiCIgnoreValue(EInterfaceRestorationType.eIRT_RestorationUnknown)]
        public EInterfaceRestorationType            m_eRestorationType;

        [SiCIgnoreValue(EInterfaceRestorationDesignMode.eIRDM_Unknown)]
        public EInterfaceRestorationDesignMode      m_eDesignMode;

        /// <summary>
        /// The tooth number is a string here, unlike the int tooth numbers in SiSBridgeElementInfo
        /// and SiSRestorationElementSelectorInfo.
        /// </summary>
        public string                               m_sToothNumber;
        public string                               m_sMaterialCompany;
        public string                               m_sMaterialName;
        public string                               m_sMaterialType;


        [SiCIgnoreValue(SiEJobStatus.eJS_Ignore)]
        public SiEJobStatus                         m_eStackJobStatus;
        
        public string                               m_sGUIDRestorationThumbnail;
        public string                               m_sElementID;
        public uint                                 m_uiRestorationCounter;

        /// <summary>
        /// Material, material type and company are also held as numeric IDs, alongside the three
        /// name strings above; the class itself does not link the two forms.
        /// </summary>
        public uint                                 m_uiMaterialID;
        public uint                                 m_uiMaterialTypeID;
        public uint                                 m_uiMaterialCompanyID;
        public string                               m_sStackID;

        public SiERestorationSuitability            m_eSuitability;
        /// <summary>
        /// Dates are plain strings, and no parsing or format is enforced here.
        /// </summary>
        public string                               m_sExportDate;
        public uint                                 m_uiSegmentNo;
        public string                               m_sModelUUID;


        /// <summary>
        /// These plain bools always hold true or false and default to false, while m_isHighlight
        /// can also be null.
        /// </summary>
        public bool                                 m_bUpperJaw;
        public bool                                 m_bDitched;
        public bool                                 m_bBlueCamFile;
        public bool                                 m_bCCTCamFile;
        public bool                                 m_bPortalFile;

        public bool?                                m_isHighlight;
    }
}
