using System;

namespace VelleVan.Consts
{
	/// <summary>
	/// Material class info
	/// </summary>
	[System.Serializable]
	public class SiSMaterialClassInfo : SiSListItemInfoBase
	{
		/// <summary>
		/// Material name
		/// </summary>
		public string m_sMaterialName;
		/// <summary>
		/// Material ID
		/// </summary>
		public int m_nID;
	};
}
