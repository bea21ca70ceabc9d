using System;
using System.Collections.Generic;

namespace VelleVan.Consts
{
	/// <summary>
	/// Restoration information structure
	/// </summary>
	[System.Serializable]
	public class SiSRestorationElement
	{
		/// <summary>
		/// Unique id string of teeth segmentation, e.g., FDI-Tooth-Number
		/// </summary>
		public string m_sId;
		/// <summary>
		/// Restoration type, e.g., Premolar or Implant
		/// </summary>
		public EInterfaceRestorationType m_eType;
		/// <summary>
		/// Design mode
		/// </summary>
		public EInterfaceRestorationDesignMode m_eDesignMode;
		/// <summary>
		/// Jaw
		/// </summary>
		public EInterfaceJaw m_eJaw;
		/// <summary>
		/// FDI-Tooth-Number / e.g., 6 in 26
		/// </summary>
		public uint m_uiToothNumber = 0;
		/// <summary>
		/// Foreign key value of tibase company table or -1 for not valid
		/// </summary>
		public int m_iTiBaseCompanyID;
		/// <summary>
		/// Foreign key value of tibase table or -1 for not valid
		/// </summary>
		public int m_iTiBaseID;
		/// <summary>
		/// Foreign key value of tiscan table or -1 for not valid
		/// </summary>
		public int m_iTiScanID;
		/// <summary>
		/// Neigbor FDI-Tooth-Numbers, e.g. "", "6", "17"
		/// </summary>
		public string m_sNeigborPositive;
		/// <summary>
		/// Neigbor FDI-Tooth-Numbers, e.g. "", "6", "17"
		/// </summary>
		public string m_sNeigborNegative;
		/// <summary>
		/// Scan body type
		/// </summary>
		public EScanbodyType m_eScanbodyType;
	};
	/// <summary>
	/// Restoration information structure
	/// </summary>
	[System.Serializable]
	public class SiSRestorationInfo
	{
		/// <summary>
		/// Foreign key value of dist table or -1 for not valid
		/// </summary>
		public int m_iBlockID;
		/// <summary>
		/// Foreign key value of dist table or -1 for not valid
		/// </summary>
		public int m_iMaterialID;
		/// <summary>
		/// Foreign key value of dist table or -1 for not valid
		/// </summary>
		public int m_iCompanyID;
		/// <summary>
		/// Foreign key value of material type table or -1 for not valid, fits to m_iMaterialClassID of EshadeguidesDb.material table 
		/// </summary>
		public int m_iMaterialTypeID;
		/// <summary>
		/// Foreign key value of dist table dependend on the shade guide table table or -1 for not valid
		/// </summary>
		public int m_iStumpShadeColorID;
		/// <summary>
		/// Foreign key value of dist table dependend on the shade color table or -1 for not valid
		/// </summary>
		public int m_iStumpShadeGuideID;
		/// <summary>
		/// Foreign key value of dist table dependend on the shade guide table table or -1 for not valid
		/// </summary>
		public int m_iBlockShadeColorID;
		/// <summary>
		/// Foreign key value of dist table dependend on the shade color table or -1 for not valid
		/// </summary>
		public int m_iBlockShadeGuideID;
		/// <summary>
		/// Foreign key value of dist table for mill-m1 and vhf bases or -1 for not valid
		/// </summary>
		public int m_iBasePlateID;
		/// <summary>
		/// Serial number of the block to distinguish blocks with the same structure
		/// </summary>
		public uint m_uiSerialNumber = 0;
		/// <summary>
		/// Elements
		/// </summary>
		public List<SiSRestorationElement> ChildElements = null;
		/// <summary>
		/// Head element
		/// </summary>
		public readonly SiSRestorationElement headElement = new SiSRestorationElement();
		/// <summary>
		/// Parent name
		/// </summary>
		public string m_Parent;
		/// <summary>
		/// Foreign key value
		/// </summary>
		public int m_iImplantID;
		/// <summary>
		/// Both flags start false; nothing in this record sets them, so callers must set them
		/// explicitly after a backup or a validation pass.
		/// </summary>
		public bool m_bIsBackUpInUse = false;
		public bool m_bIsValidated = false;
	};
	/// <summary>
	/// Restoration information structure used between server and client
	/// </summary>
	[System.Serializable]
	public class SiSCaseRestorationInfo : SiSListItemInfoBase
	{
		/// <summary>
		/// Name of the block company
		/// </summary>
		public string m_sBlockCompanyName;
		/// <summary>
		/// Name of the block color
		/// </summary>
		public string m_sBlockColorName;
		/// <summary>
		/// Name of the block material
		/// </summary>
		public string m_sMaterialName;
		/// <summary>
		/// Name of the block device ( position in case production center )
		/// </summary>
		public string m_sDeviceName;
		/// <summary>
		/// Elements
		/// </summary>
		public List<SiSRestorationElement> m_aRestorationElementList = null;
	};
}
