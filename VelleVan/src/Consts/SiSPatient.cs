using System;

namespace VelleVan.Consts
{
	/// <summary>
	/// Patient structure
	/// </summary>
	[System.Serializable]
	public class SiSPatient : SiSListItemInfoBase
	{
		/// <summary>
		/// First name
		/// </summary>
		public string m_FirstName;
		/// <summary>
		/// First name error
		/// </summary>
		public string m_FirstNameError;
		/// <summary>
		/// Last name
		/// </summary>
		public string m_LastName;
		/// <summary>
		/// Last name error
		/// </summary>
		public string m_LastNameError;
		/// <summary>
		/// External ID
		/// </summary>
		public string m_ExtId;
		/// <summary>
		/// External ID error
		/// </summary>
		public string m_ExtIdError;
		/// <summary>
		/// Date of birth
		/// </summary>
		public string m_DateOfBirth;
		/// <summary>
		/// Date of birth error
		/// </summary>
		public string m_DateOfBirthError;
		/// <summary>
		/// GUID
		/// </summary>
		public string m_sUUID;
		/// <summary>
		/// Display state, e.g., none, unsorted or sorted to a certain tab
		/// </summary>
		public SiEDisplayType m_eDisplayType;
		/// <summary>
		/// Dentist
		/// </summary>
		public string m_Dentist;
		/// <summary>
		/// Dentist error
		/// </summary>
		public string m_DentistError;
		/// <summary>
		/// Picture GUID
		/// </summary>
		public string m_PictureGUID;
		/// <summary>
		/// Product type
		/// </summary>
		public string m_Product;
		/// <summary>
		/// Product version
		/// </summary>
		public string m_ProductVersion;
		/// <summary>
		/// Device used to create the 3D data, e.g., inEos, inLab, etc
		/// </summary>
		public string m_CameraType;
	};
}
