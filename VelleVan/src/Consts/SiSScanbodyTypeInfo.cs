using System;

namespace VelleVan.Consts
{
	/// <summary>
	/// Implant supplier and type informations
	/// </summary>
	[System.Serializable]
	public class SiSScanbodyTypeInfo : SiSListItemInfoBase
	{
		/// <summary>
		/// Scanbody type
		/// </summary>
		public EScanbodyType m_eScanbodyType;
	};
}
