using System;
using System.Collections.Generic;

namespace VelleVan.Consts
{
	/// <summary>
	/// Case structure
	/// </summary>
	[System.Serializable]
	public class SiSCaseInfo : SiSListItemInfoBase
	{
		/// <summary>
		/// User specified case name
		/// </summary>
		public string m_sCasename;
		/// <summary>
		/// Case ID used in backup
		/// </summary>
		public string m_sCaseID;
		/// <summary>
		/// GUID of upper jaw scan-mesh
		/// </summary>
		public string m_sGUID_UpperJaw;
		/// <summary>
		/// GUID of lower jaw scan-mesh
		/// </summary>
		public string m_sGUID_LowerJaw;
		/// <summary>
		/// Last modified
		/// </summary>
		public string m_sTime;
		/// <summary>
		/// Payed
		/// </summary>
		public bool m_bPayed;
		/// <summary>
		/// Tab on which the case should be displayed
		/// </summary>
		public SiETabName m_eTab;
		/// <summary>
		/// Product type, e.g., Combi or Speed
		/// </summary>
		public SiEProductType m_eProductType;
		/// <summary>
		/// Product version
		/// </summary>
		public string m_ProductVersion;
		/// <summary>
		/// Device used to create the 3D data, e.g., inEos, inLab, etc
		/// </summary>
		public uint m_AcquireDevice;
		/// <summary>
		/// Load permission state, should be ignored during transmission
		/// </summary>
		[SiCIgnoreValue(SiECaseLoadPermission.eCLP_Ignore)]
		public SiECaseLoadPermission m_eLoadPermission;
		/// <summary>
		/// Restoration list
		/// </summary>
		public List<SiSCaseRestorationInfo> m_aRestorationList;
	};
}
