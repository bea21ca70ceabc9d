// Stand-in for the native functions of the mixed-mode assembly's native half (Module1): freeing
// and copying native records, the HID device layer and the debug output. All blocks come from
// Marshal.AllocHGlobal / StringToHGlobalUni and go back with FreeHGlobal.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

internal static unsafe class Module1
{
    /// <summary>Frees a record block</summary>
    public static void delete(void* p)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }

    /// <summary>Frees a string or pointer array block</summary>
    public static void free(void* p)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }

    /// <summary>Destroys what a case record owns</summary>
    public static void DestroyCaseInfo(SiSCaseInfo* p)
    {
        free(p->m_sCasename);
        free(p->m_sCaseID);
        free(p->m_sGUID_UpperJaw);
        free(p->m_sGUID_LowerJaw);
        free(p->m_sTime);
        free(p->m_ProductVersion);
        free(p->m_aRestorationList);
        *p = default(SiSCaseInfo);
    }

    /// <summary>Destroys what a case restoration record owns</summary>
    public static void DestroyCaseRestorationInfo(SiSCaseRestorationInfo* p)
    {
        free(p->m_sBlockCompanyName);
        free(p->m_sBlockColorName);
        free(p->m_sMaterialName);
        free(p->m_sDeviceName);
        free(p->m_aRestorationElementList);
        *p = default(SiSCaseRestorationInfo);
    }

    /// <summary>Destroys what a restoration element owns; flag 1 frees the element too</summary>
    public static void DestroyRestorationElement(SiSRestorationElement* p, uint flags)
    {
        free(p->m_sId);
        free(p->m_sNeigborPositive);
        free(p->m_sNeigborNegative);
        *p = default(SiSRestorationElement);
        if ((flags & 1u) != 0)
            delete(p);
    }

    /// <summary>Destroys what a stack order record owns</summary>
    public static void DestroyStackOrderInfo(SiSStackOrderInfo* p)
    {
        free(p->m_sStackOrderID);
        free(p->m_sDescription);
        free(p->m_sDate);
        free(p->m_sMaterialCompany);
        free(p->m_sMaterialName);
        free(p->m_sMaterialType);
        free(p->m_sBlockName);
        free(p->m_sTechnican);
        free(p->m_sDeviceName);
        free(p->m_sGUIDStackThumbnail);
        free(p->m_sBlockLengthUnit);
        free(p->m_sCAMFiles);
        *p = default(SiSStackOrderInfo);
    }

    /// <summary>Copies a CAD value; its string is duplicated</summary>
    public static void CopyCADValueData(SiSCADValueData* target, SiSCADValueData* source)
    {
        *target = *source;
        target->sVal = Duplicate(source->sVal);
    }

    /// <summary>Copies an ATL.ab, whose 8 bytes hold a UTF-16 block</summary>
    public static void CopyAtlString(ATL.ab* target, ATL.ab* source)
    {
        *(ushort**)target = Duplicate(*(ushort**)source);
    }

    /// <summary>Destroys an ATL.ab</summary>
    public static void DestroyAtlString(ATL.ab* target)
    {
        free(*(ushort**)target);
        *(ushort**)target = null;
    }

    /// <summary>The HID device manager</summary>
    public static SiCRTHIDDeviceManager GetHIDDeviceManager()
    {
        return SiCRTHIDDeviceManager.Instance;
    }

    /// <summary>Connects the HID device manager to a window</summary>
    public static bool ConnectHIDDeviceManager(SiCRTHIDDeviceManager mgr, HWND__* hwnd)
    {
        if (hwnd == null)
            return false;
        mgr.Window = (IntPtr)hwnd;
        return true;
    }

    /// <summary>Whether the HID device manager evaluates data</summary>
    public static bool IsHIDDataEvaluationActive(SiCRTHIDDeviceManager mgr)
    {
        return mgr.Window != IntPtr.Zero;
    }

    /// <summary>Hands one raw input to the HID device manager; true when it is taken</summary>
    public static bool OnHIDRawInput(SiCRTHIDDeviceManager mgr, uint code, HRAWINPUT__* rawInput)
    {
        const uint RIM_INPUT = 0, RIM_INPUTSINK = 1;
        return IsHIDDataEvaluationActive(mgr) && rawInput != null && (code == RIM_INPUT || code == RIM_INPUTSINK);
    }

    /// <summary>Writes a text to the debug output</summary>
    public static void OutputDebugStringW(ushort* text)
    {
        if (text != null)
            Trace.Write(new string((char*)text));
    }

    private static ushort* Duplicate(ushort* s)
    {
        return s == null ? null : (ushort*)Marshal.StringToHGlobalUni(new string((char*)s));
    }
}

/// <summary>
/// Stand-in for the native HID device manager: connected to the last non-zero window.
/// </summary>
internal sealed class SiCRTHIDDeviceManager
{
    public static readonly SiCRTHIDDeviceManager Instance = new SiCRTHIDDeviceManager();

    public IntPtr Window;
}
