using System;

namespace VelleVan.Consts
{
	/// <summary>
	/// Shade guide info
	/// </summary>
	[System.Serializable]
	public class SiSShadeGuideInfo : SiSListItemInfoBase
	{
		/// <summary>
		/// Name of the shape guide
		/// </summary>
		public string m_sShadeGuideName;
		/// <summary>
		/// ID of the shape guide
		/// </summary>
		public int m_nID;
	};
}
