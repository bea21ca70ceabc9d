namespace VelleVan.Consts
{
  public enum ESoundType
  {
    /// <summary>
    /// None and Simple are negative so they cannot clash with the icon codes and the 0x100 steps
    /// that follow.
    /// </summary>
    eSNDT_None = -2, // no sound should be played
    eSNDT_Simple = -1, // single beep
    /// <summary>
    /// The icon sound values match the icon values of EUserNotificationType and EMessageBoxType,
    /// for example 0x30 for exclamation.
    /// </summary>
    eSNDT_Ok = 0x00000000, // simple beep
    eSNDT_IconExclamation = 0x00000030, // windows XP sound_warning.wav
    eSNDT_IconAsterisk = 0x00000040, // windows XP sound_info.wav
    eSNDT_IconQuestion = 0x00000020, // windows XP sound_default.wav
    eSNDT_IconHand = 0x00000010, // windows XP sound_error.wav
    /// <summary>
    /// Custom sounds step by 0x100, so their low byte stays 0 and never overlaps the icon codes
    /// below 0x100.
    /// </summary>
    eSNDT_GlassIn = 0x00000100, // Elephant: GlassIn
    eSNDT_GlassOut = 0x00000200, // Elephant: GlassOut
    eSNDT_SpeechOn = 0x00000300, // Elephant: Speech Recognition On
    eSNDT_SpeechOff = 0x00000400, // Elephant: Speech Recognition Off
    eSNDT_SpeechMisrecognition = 0x00000500, // Elephant: Speech Misrecognition
    eSNDT_SpeechDisambiguation = 0x00000600, // Elephant: Speech Disambiguation
    eSNDT_CameraOn = 0x00000700,  // Camera: On
    eSNDT_CameraOff = 0x00000800, // Camera: Off
    eSNDT_CameraNotFound = 0x00000900, // Camera: not found
    eSNDT_CameraMeasureCompleted = 0x00000A00, // Camera: One shot measure completed
    eSNDT_UserNotification = 0x00000B00, // Camera: Retro Feedback
    eSNDT_AcqFocusError = 0x00000C00, // Camera: ERROR
    eSNDT_AcqRegistrationError = 0x00000D00, // Camera: ACQERROR
    eSNDT_ClusterRegistrationSuccessful = 0x00000E00, // Camera: BEEP
    eSNDT_ClusterRegistrationUnsuccessful = 0x00000F00, // Camera: ACQERROR_2ND
    eSNDT_SequentialRegistrationSuccessful = 0x00001000, // Camera: NEXT
    eSNDT_CameraVolumeLevelCCT1 = 0x00001100, // Camera: TICK
    eSNDT_CameraVolumeLevelCCT2 = 0x00001200, // Camera: TOCK
    eSNDT_CameraVolumeLevelCCT3 = 0x00001300, // Camera: TIP
    eSNDT_InEos2MeasureStarted = 0x00001400, // Camera: measure started
    eSNDT_InEos2MeasureCompleted = 0x00001500, // Camera: measure complete
    eSNDT_InEos2PlanningError = 0x00001600 // Camera: third scan needed
  };

  public enum ESoundFlags
  {
    eSNDF_Flush = 0x00000001 // Immediate disable running sound and play this one.
  };

  /// <summary>
  /// Pairs of names share one value (Exclamation and Warning are both 0x30), so a switch can name
  /// only one of each pair.
  /// </summary>
  public enum EUserNotificationType
  {
    eUNT_IconExclamation = 0x00000030, // MB_ICONEXCLAMATION
    eUNT_IconWarning = 0x00000030,
    eUNT_IconInformation = 0x00000040, // MB_ICONINFORMATION
    eUNT_IconAsterisk = 0x00000040,
    eUNT_IconQuestion = 0x00000020, // MB_ICONQUESTION
    eUNT_IconStop = 0x00000010, // MB_ICONSTOP
    eUNT_IconError = 0x00000010,
    /// <summary>
    /// 0 is reserved for reset, so a default-initialised value resets notifications instead of
    /// showing one.
    /// </summary>
    eUNT_ResetNotification = 0 // reset any currently running notification
  };

  /// <summary>
  /// Results other than Failed reuse EMessageBoxResult codes, so a message box result can be cast
  /// to this type directly. For example, Timeout is 32000 in both.
  /// </summary>
  public enum EUserNotificationResult
  {
    eUNR_Failed = 0,
    eUNR_Confirmed = (int)EMessageBoxResult.eMBR_Ok, // any notification confirmed
    eUNR_Aborted = (int)EMessageBoxResult.eMBR_Abort, // any notification aborted
    eUNR_Timeout = (int)EMessageBoxResult.eMBR_Timeout, // notification resulted in timeout without authorisation from user
    eUNR_WaitContinue = (int)EMessageBoxResult.eMBR_Continue // User notification is set to eUNA_AsynchronContinue. The result indicates that the subsystem has to wait for system continue.
  };

  /// <summary>
  /// Flags are single bits and may be combined: AutoConfirmTimeout | NoSound is 2 | 32 = 34.
  /// </summary>
  public enum EUserNotificationFlags
  {
    eUNF_NoSubSystemSwitchAfterConfirm = 0x00000001, // Do not allow subsystem switch after confirmation
    eUNF_AutoConfirmTimeout = 0x00000002, // the call to PostUserNotification synchronized with at least 1 s autoconfirm per char of user notification and at least 3 s autocinfirm in the case that no text is in userNotification - only in eUNA_Synchron
    eUNF_KeepFlushing = 0x00000004, // keep on flushing when finished
    eUNF_NoProcessingBeforeSubSystemSwitch = 0x00000008,
    eUNF_NoProcessingAfterSubSystemSwitch = 0x00000010,
    eUNF_NoSound = 0x00000020 // avoid playing sound effect
  };

  public enum EUserNotificationAction
  {
    eUNA_Synchron = 0, // This call is synchron Do not return before user has made a decision to confirm or not (return value).
    eUNA_Asynchron = 1, // This call is asynchron. Return immediately
    eUNA_AsynchronContinue = 2 // This call is asynchron. Return immediately But when the user presses OK, ContinueSystem has to be called.
  };

  public enum EUserNotificationTargetArea
  {
    eUNTA_Unknown = 0, // undefined, matches to previous global notification behavior
    eUNTA_AcquisitionDeviceController = 1, // local presenter for device controller of acqusition camera
    eUNTA_RestorationController = 2 // local presenter for restoration
  };

  public enum EUserNotificationSubsystem
  {
    eUNS_Unknown = 0,
    eUNS_Administration,
    eUNS_Configuration,
    eUNS_Acquisition,
    eUNS_Margin,
    eUNS_Restoration,
    eUNS_Mill,
    eUNS_Portal,
    eUNS_StackCollect,
    eUNS_StackDesign,
    eUNS_StackMill,
    eUNS_Plugin
  };

  /// <summary>
  /// Values are not in declaration order. Explicit numbers interleave with implicit runs:
  /// ModelGenInitializeSegments follows 15 and is therefore 16. Before adding a member, check that
  /// its number is still free; the next implicit value after ManualRegistration is 32.
  /// </summary>
  public enum EWorkIndicatorTask
  {
    eWIT_Undefined = -1,
    eWIT_CalcModelCreate = 0,
    eWIT_CalcInitialProposal,
    eWIT_CalcMillPreview,
    eWIT_CalcMillModelGenPreview = 15,
    eWIT_ModelGenInitializeSegments, // shows "Initializing" progress of model gen (switching subsystem)
    eWIT_ModelGenSegmentation = 22, // shows "Segmenting" status
    /// <summary>
    /// StartTool, ApplyTool and StopTool are pinned to 3, 4 and 5 and fill the gap left after
    /// CalcMillPreview at 2.
    /// </summary>
    eWIT_StartTool = 3,
    eWIT_StartToolCOI = 17,
    eWIT_ApplyTool = 4,
    eWIT_ApplyToolCOI = 19,
    eWIT_StopTool = 5,
    eWIT_StopToolCOI = 18,
    /// <summary>
    /// The run from 6 implicitly reaches ResetSingleRestoration at 14, which ends just below
    /// CalcMillModelGenPreview at 15.
    /// </summary>
    eWIT_UpdateDeviceStatusMill = 6,
    eWIT_UpdateDeviceStatusConfig,
    eWIT_DownloadDeviceHexFile,
    eWIT_InitConnectPortal,
    eWIT_RegisteringBuccal,
    eWIT_ModelAxis,
    eWIT_ResetRestorations,
    eWIT_InsertionAxis,
    eWIT_ResetSingleRestoration,
    eWIT_AcquireField = 20,
    eWIT_AcquisitionProcessing,
    eWIT_FindingScanbody = 23,
    eWIT_ConfigCameraCalibration,
    eWIT_ConfigFirmwareUpload,
    eWIT_SmileDesign,
    eWIT_AcquisitionCapturing,
    eWIT_ComputingSettling,
    eWIT_ResetBuccalRegistration,
    eWIT_InitBuccalRegistration,
    eWIT_NestingConnection,
    eWIT_ManualRegistration,
  }

  public enum EWorkIndicatorEvent
  {
    eWIE_Begin = 0,
    eWIE_Update = 1,
    eWIE_End = 2
  };
}
