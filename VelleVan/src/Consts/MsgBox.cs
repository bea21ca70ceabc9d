/*
 * Message box styles, flags and results as integer constants; the style values mirror Win32 MB_
 * codes and combine with bitwise OR.
 */
namespace VelleVan.Consts
{
  /// <summary>
  /// Buttons occupy the low nibble (0–6), icons 0x10–0x40 and the default button 0x100–0x300, so
  /// masking with 0x0F, 0xF0 and 0xF00 recovers each part; several names are aliases for the same
  /// value.
  /// </summary>
  public enum EMessageBoxType
  {
    eMBT_Ok = 0x00000000,
    eMBT_OkCancel = 0x00000001,
    eMBT_RetryCancel = 0x00000005,
    eMBT_YesNo = 0x00000004,
    eMBT_YesNoCancel = 0x00000003,
    eMBT_AbortRetryIgnore = 0x00000002,
    eMBT_CancelRetryContinue = 0x00000006,
    eMBT_IconExclamation = 0x00000030,          // MB_ICONEXCLAMATION
    eMBT_IconWarning = 0x00000030,              // MB_ICONEXCLAMATION
    eMBT_IconInformation = 0x00000040,          // MB_ICONINFORMATION
    eMBT_IconAsterisk = 0x00000040,             // MB_ICONINFORMATION
    eMBT_IconQuestion = 0x00000020,             // MB_ICONQUESTION
    eMBT_IconStop = 0x00000010,                 // MB_ICONSTOP
    eMBT_IconError = 0x00000010,                // MB_ICONSTOP
    eMBT_IconHand = 0x00000010,                 // MB_ICONSTOP
    eMBT_DefaultButton1 = 0x00000000,
    eMBT_DefaultButton2 = 0x00000100,
    eMBT_DefaultButton3 = 0x00000200,
    eMBT_DefaultButton4 = 0x00000300,
    eMBT_IconErrorOk = 0x00000010, // eMBT_IconErrorOk(MB_ICONSTOP)
    eMBT_IconInformationOk = 0x00000040, // eMBT_IconInformationOk (MB_ICONINFORMATION)
    eMBT_IconQuestionYesNo = 0x00000024, // eMBT_IconQuestionYesNo (MB_ICONQUESTION + MB_YESNO)
    eMBT_IconWarningOk = 0x00000030, // eMBT_IconWarningOk (MB_ICONEXCLAMATION)  
  };

  /// <summary>
  /// Each flag is a single bit, so flags combine freely; for example, eMBF_RememberAnswer |
  /// eMBF_HideButtons = 0x11.
  /// </summary>
  public enum EMessageBoxFlags
  {
    eMBF_RememberAnswer = 0x00000001,
    eMBF_AutoClose = 0x00000002,
    eMBF_HideErrorCode = 0x00000004,
    eMBF_HideSendTo = 0x00000008,
    eMBF_HideButtons = 0x00000010,
    eMBF_Flush = 0x00000020 // eMBF_Flush Immediate disable running messagebox and open this one. Sync mode only! 
  };

  /// <summary>
  /// Values 1 through 11 match the Win32 IDOK to IDCONTINUE result codes.
  /// </summary>
  public enum EMessageBoxResult
  {
    eMBR_Ok = 1,
    eMBR_Cancel = 2,
    eMBR_Abort = 3,
    eMBR_Retry = 4,
    eMBR_Ignore = 5,
    eMBR_Yes = 6,
    eMBR_No = 7,
    eMBR_Close = 8,
    eMBR_Help = 9,
    eMBR_TryAgain = 10,
    eMBR_Continue = 11,
    eMBR_Timeout = 32000
  }
}
