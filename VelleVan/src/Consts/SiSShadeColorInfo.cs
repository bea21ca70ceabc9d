using System;

namespace VelleVan.Consts
{
	/// <summary>
	/// Shade color info
	/// </summary>
	[System.Serializable]
	public class SiSShadeColorInfo : SiSListItemInfoBase
	{
		/// <summary>
		/// Name of the shape color
		/// </summary>
		public string m_sShadeColorName;
		/// <summary>
		/// ID of the shape color
		/// </summary>
		public int m_nID;
	};
}
