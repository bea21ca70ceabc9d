using System;

namespace VelleVan.Consts
{
	/// <summary>
	/// Shade group info
	/// </summary>
	[System.Serializable]
	public class SiSShadeGroupInfo : SiSListItemInfoBase
	{
		/// <summary>
		/// Name of the shape guide
		/// </summary>
		public string m_sShadeGroupName;
		/// <summary>
		/// ID of the shape guide
		/// </summary>
		public int m_nID;
	};
}
