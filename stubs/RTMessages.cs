// Stand-in for the RT-library's message runtime: each message keeps the proxies registered for
// it and delivers a posted message at once to all of them (a loopback). Nothing is kept after
// Post returns; the posted record stays owned by the poster.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VelleVan;

/// <summary>
/// The callback pointers registered for one message or callback
/// </summary>
internal sealed class RTCallbackList
{
    private readonly List<IntPtr> m_callbacks = new List<IntPtr>();

    public bool Register(IntPtr callback)
    {
        lock (m_callbacks)
        {
            if (callback == IntPtr.Zero)
                return false;
            if (!m_callbacks.Contains(callback))
                m_callbacks.Add(callback);
            return true;
        }
    }

    public void Unregister(IntPtr callback)
    {
        lock (m_callbacks)
            m_callbacks.Remove(callback);
    }

    /// <summary>The registered callbacks as delegates of the proxy type</summary>
    public TProxy[] Targets<TProxy>()
    {
        lock (m_callbacks)
            return m_callbacks.ConvertAll(Marshal.GetDelegateForFunctionPointer<TProxy>).ToArray();
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CyRTMessageGUICaseShowDetailsLevel2
{
    private static readonly RTCallbackList s_callbacks = new RTCallbackList();

    public SiSCaseInfo* m_pData;

    public static bool RegisterCallback(IntPtr callback) { return s_callbacks.Register(callback); }

    public static void UnregisterCallback(IntPtr callback) { s_callbacks.Unregister(callback); }

    public static void Post(SiSCaseInfo* pData)
    {
        CyRTMessageGUICaseShowDetailsLevel2 message;
        message.m_pData = pData;
        foreach (CyAPIMessageGUICaseShowDetailsLevel2.MsgProxy proxy in s_callbacks.Targets<CyAPIMessageGUICaseShowDetailsLevel2.MsgProxy>())
            proxy(&message);
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct SiCRTMessageGUIStackShowDetailsLevel2
{
    private static readonly RTCallbackList s_callbacks = new RTCallbackList();

    public SiSStackOrderInfo* m_pData;

    public static bool RegisterCallback(IntPtr callback) { return s_callbacks.Register(callback); }

    public static void UnregisterCallback(IntPtr callback) { s_callbacks.Unregister(callback); }

    public static void Post(SiSStackOrderInfo* pData)
    {
        SiCRTMessageGUIStackShowDetailsLevel2 message;
        message.m_pData = pData;
        foreach (SiCAPIMessageGUIStackShowDetailsLevel2.MsgProxy proxy in s_callbacks.Targets<SiCAPIMessageGUIStackShowDetailsLevel2.MsgProxy>())
            proxy(&message);
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct SiCRTMessageGUICADSetValueLevel3
{
    private static readonly RTCallbackList s_callbacks = new RTCallbackList();

    public int m_eDataObject;
    internal SiSCADValueData* m_pValueData;

    public static bool RegisterCallback(IntPtr callback) { return s_callbacks.Register(callback); }

    public static void UnregisterCallback(IntPtr callback) { s_callbacks.Unregister(callback); }

    internal static void Post(int eDataObject, SiSCADValueData* pValueData)
    {
        SiCRTMessageGUICADSetValueLevel3 message;
        message.m_eDataObject = eDataObject;
        message.m_pValueData = pValueData;
        foreach (SiCAPIMessageGUICADSetValueLevel3.MsgProxy proxy in s_callbacks.Targets<SiCAPIMessageGUICADSetValueLevel3.MsgProxy>())
            proxy(&message);
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct SiCRTMessageGUIShortcutAction
{
    private static readonly RTCallbackList s_callbacks = new RTCallbackList();

    public SiSMessageGUIShortcutActionData* m_pData;

    public static bool RegisterCallback(IntPtr callback) { return s_callbacks.Register(callback); }

    public static void UnregisterCallback(IntPtr callback) { s_callbacks.Unregister(callback); }

    public static void Post(SiSMessageGUIShortcutActionData* pData)
    {
        SiCRTMessageGUIShortcutAction message;
        message.m_pData = pData;
        foreach (SiCAPIMessageGUIShortcutAction.MsgProxy proxy in s_callbacks.Targets<SiCAPIMessageGUIShortcutAction.MsgProxy>())
            proxy(&message);
    }
}
