using System;

namespace VelleVan.Consts
{
    /// <summary>
    /// A user notification the RT-library asks the GUI to show; the GUI answers in m_eResult.
    /// </summary>
    [Serializable]
    public class SiSUserNotificationData
    {
        public EUserNotificationType m_eType;
        public EUserNotificationAction m_eAction;
        public EUserNotificationFlags m_eFlags;
        public EUserNotificationTargetArea m_eTargetArea;
        public EUserNotificationSubsystem m_eSubsystem;
        public ESoundType m_eSoundType;
        public string m_sText;
        public EUserNotificationResult m_eResult;
    }

    /// <summary>
    /// A system information value the RT-library asks by key; the GUI answers in m_sValue.
    /// </summary>
    [Serializable]
    public class SiSSystemInformationManagerData
    {
        public string m_sKey;
        public string m_sValue;
    }

    /// <summary>
    /// A shortcut action sent between GUI and RT-library.
    /// </summary>
    [Serializable]
    public class SiSMessageGUIShortcutActionData
    {
        public EWorkflowMessageMapLevel1 m_eAction;
    }
}
