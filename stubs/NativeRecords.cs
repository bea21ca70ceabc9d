// Stand-in for the native half of the mixed-mode assembly: the native records that the managed
// API marshals its data objects into. Strings are zero-terminated UTF-16 blocks (null for null),
// enums are ints, bool? is an sbyte (-1 for null), and a list is a pointer array with a count
// (-1 for a null list). A record owns its strings and pointer arrays.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public unsafe struct SiSCaseInfo
{
    public ushort* m_sCasename;
    public ushort* m_sCaseID;
    public ushort* m_sGUID_UpperJaw;
    public ushort* m_sGUID_LowerJaw;
    public ushort* m_sTime;
    public bool m_bPayed;
    public int m_eTab;
    public int m_eProductType;
    public ushort* m_ProductVersion;
    public uint m_AcquireDevice;
    public int m_eLoadPermission;
    public SiSCaseRestorationInfo** m_aRestorationList;
    public int m_aRestorationListCount;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct SiSCaseRestorationInfo
{
    public ushort* m_sBlockCompanyName;
    public ushort* m_sBlockColorName;
    public ushort* m_sMaterialName;
    public ushort* m_sDeviceName;
    public SiSRestorationElement** m_aRestorationElementList;
    public int m_aRestorationElementListCount;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct SiSRestorationElement
{
    public ushort* m_sId;
    public int m_eType;
    public int m_eDesignMode;
    public int m_eJaw;
    public uint m_uiToothNumber;
    public int m_iTiBaseCompanyID;
    public int m_iTiBaseID;
    public int m_iTiScanID;
    public ushort* m_sNeigborPositive;
    public ushort* m_sNeigborNegative;
    public int m_eScanbodyType;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct SiSStackOrderInfo
{
    public ushort* m_sStackOrderID;
    public ushort* m_sDescription;
    public ushort* m_sDate;
    public int m_eStatus;
    public ushort* m_sMaterialCompany;
    public int m_iMaterialCompanyID;
    public ushort* m_sMaterialName;
    public int m_iMaterialID;
    public ushort* m_sMaterialType;
    public int m_iMaterialTypeID;
    public ushort* m_sBlockName;
    public int m_iBlockID;
    public ushort* m_sTechnican;
    public ushort* m_sDeviceName;
    public ushort* m_sGUIDStackThumbnail;
    public double m_dRequiredBlockLength;
    public double m_dResidualBlockLength;
    public bool m_bShowBlockLength;
    public ushort* m_sBlockLengthUnit;
    public sbyte m_isOnStackEditCard;
    public ushort** m_sCAMFiles;
    public int m_sCAMFilesCount;
    public bool m_bUserInputValid;
    public int m_eDisplayType;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct SiSMessageGUIShortcutActionData
{
    public int m_eAction;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct SiSUserNotificationData
{
    public int m_eType;
    public int m_eAction;
    public int m_eFlags;
    public int m_eTargetArea;
    public int m_eSubsystem;
    public int m_eSoundType;
    public ushort* m_sText;
    public int m_eResult;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct SiSSystemInformationManagerData
{
    public ushort* m_sKey;
    public ushort* m_sValue;
}

/// <summary>Opaque window handle</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct HWND__
{
}

/// <summary>Opaque raw input handle</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct HRAWINPUT__
{
}

/// <summary>Opaque native record without a managed counterpart</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct Layout32Block28
{
}

/// <summary>Opaque native record without a managed counterpart</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct ad
{
}
