// Stand-in for the RT-library's user-interface manager and its D3D renderer. It holds the GUI's
// notification and system-information callbacks and offers the runtime's own calls to them, so
// an example or a test can play the runtime's part. The renderer is not rebuilt: a scene only
// records its host name, client size, last message and spaceball state.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VelleVan;
using VelleVan.Consts;

public static unsafe class SiCRTUserInterfaceManager
{
    private const int WM_SIZE = 0x0005;

    private static readonly RTCallbackList s_showUserNotification = new RTCallbackList();
    private static readonly RTCallbackList s_getSystemInformationManagerValue = new RTCallbackList();
    private static readonly List<SiCRTD3DImageScene> s_liveScenes = new List<SiCRTD3DImageScene>();

    public static bool RegisterShowUserNotificationCallback(IntPtr callback) { return s_showUserNotification.Register(callback); }

    public static void UnregisterShowUserNotificationCallback(IntPtr callback) { s_showUserNotification.Unregister(callback); }

    public static bool RegisterGetSystemInformationManagerValueCallback(IntPtr callback) { return s_getSystemInformationManagerValue.Register(callback); }

    public static void UnregisterGetSystemInformationManagerValueCallback(IntPtr callback) { s_getSystemInformationManagerValue.Unregister(callback); }

    /// <summary>
    /// The runtime asks the GUI to show a notification; returns the GUI's result, eUNR_Failed
    /// when no callback is registered.
    /// </summary>
    public static EUserNotificationResult ShowUserNotification(EUserNotificationType eType, EUserNotificationAction eAction,
        EUserNotificationFlags eFlags, EUserNotificationTargetArea eTargetArea, EUserNotificationSubsystem eSubsystem,
        ESoundType eSoundType, string sText)
    {
        SiSUserNotificationData data = new SiSUserNotificationData();
        data.m_eType = (int)eType;
        data.m_eAction = (int)eAction;
        data.m_eFlags = (int)eFlags;
        data.m_eTargetArea = (int)eTargetArea;
        data.m_eSubsystem = (int)eSubsystem;
        data.m_eSoundType = (int)eSoundType;
        data.m_eResult = (int)EUserNotificationResult.eUNR_Failed;
        data.m_sText = (ushort*)Marshal.StringToHGlobalUni(sText);
        try
        {
            foreach (SiCAPIShowUserNotificationCallback.Proxy proxy in s_showUserNotification.Targets<SiCAPIShowUserNotificationCallback.Proxy>())
                proxy(&data);
        }
        finally
        {
            Marshal.FreeHGlobal((IntPtr)data.m_sText);
        }
        return (EUserNotificationResult)data.m_eResult;
    }

    /// <summary>
    /// The runtime asks the GUI for a value by key; returns the GUI's value, null when no
    /// callback is registered. The value block the GUI wrote is freed here.
    /// </summary>
    public static string GetSystemInformationManagerValue(string sKey)
    {
        SiSSystemInformationManagerData data = new SiSSystemInformationManagerData();
        data.m_sKey = (ushort*)Marshal.StringToHGlobalUni(sKey);
        try
        {
            foreach (SiCAPIGetSystemInformationManagerValueCallback.Proxy proxy in s_getSystemInformationManagerValue.Targets<SiCAPIGetSystemInformationManagerValueCallback.Proxy>())
                proxy(&data);
            return data.m_sValue == null ? null : new string((char*)data.m_sValue);
        }
        finally
        {
            Marshal.FreeHGlobal((IntPtr)data.m_sKey);
            Marshal.FreeHGlobal((IntPtr)data.m_sValue);
        }
    }

    /// <summary>The scenes created and not yet destroyed</summary>
    public static IList<SiCRTD3DImageScene> LiveScenes
    {
        get { return s_liveScenes.AsReadOnly(); }
    }

    /// <summary>Creates a native scene; null for a zero parent or a size not above 0</summary>
    public static SiCRTD3DImageScene CreateScene(ED3DImageScenes eScene, HWND__* parent, ushort* hostName, int width, int height)
    {
        if (parent == null || width <= 0 || height <= 0)
            return null;
        SiCRTD3DImageScene scene = new SiCRTD3DImageScene(eScene, hostName == null ? null : new string((char*)hostName), width, height);
        s_liveScenes.Add(scene);
        return scene;
    }

    public static void DestroyScene(SiCRTD3DImageScene scene)
    {
        s_liveScenes.Remove(scene);
    }

    public static void PostMessage(SiCRTD3DImageScene scene, int message, IntPtr wParam, IntPtr lParam)
    {
        SendMessage(scene, message, wParam, lParam);
    }

    /// <summary>
    /// WM_SIZE sets the client size from lParam's low and high words; returns 1 once a live
    /// scene has taken the message, 0 for a destroyed one.
    /// </summary>
    public static IntPtr SendMessage(SiCRTD3DImageScene scene, int message, IntPtr wParam, IntPtr lParam)
    {
        if (!s_liveScenes.Contains(scene))
            return IntPtr.Zero;
        scene.LastMessage = message;
        if (message == WM_SIZE)
        {
            long l = lParam.ToInt64();
            scene.ClientWidth = (int)(l & 0xFFFF);
            scene.ClientHeight = (int)((l >> 16) & 0xFFFF);
        }
        return new IntPtr(1);
    }

    public static bool ActivateSpaceball(SiCRTD3DImageScene scene, bool bActivate)
    {
        scene.SpaceballActive = bActivate;
        return true;
    }

    public static bool IsSpaceballActive(SiCRTD3DImageScene scene)
    {
        return scene.SpaceballActive;
    }
}

/// <summary>
/// Stand-in for a native D3D image scene
/// </summary>
public sealed class SiCRTD3DImageScene
{
    internal SiCRTD3DImageScene(ED3DImageScenes eScene, string sHostName, int width, int height)
    {
        Scene = eScene;
        HostName = sHostName;
        ClientWidth = width;
        ClientHeight = height;
    }

    public ED3DImageScenes Scene { get; private set; }
    public string HostName { get; private set; }
    public int ClientWidth { get; internal set; }
    public int ClientHeight { get; internal set; }
    public int LastMessage { get; internal set; }
    internal bool SpaceballActive;
}
