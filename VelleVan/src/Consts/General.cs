/*
 * Declares enums for scanbody types, subsystems, workflow messages at three levels, interface
 * locking, processing modes and selection message types. The level-1 workflow messages use
 * explicit, widely spaced codes. The level-2 and level-3 maps number mostly implicitly and use
 * aliases and bounds such as FirstTool, AfterTool and NumMessages to mark ranges. Several enums
 * start at -1 for an unknown member, so zero is a real entry there.
 */
namespace VelleVan.Consts
{
  /// <summary>
  /// With eSBT_Unknown at -1, the zero value is eSBT_Evvovik and eSBT_EvvovikChairside is 1.
  /// </summary>
  public enum EScanbodyType
  {
    eSBT_Unknown = -1,
    eSBT_Evvovik,
    eSBT_EvvovikChairside
  };

  /// <summary>
  /// -1 means no subsystem; the real subsystems run from 0 to 12.
  /// </summary>
  public enum ESubsystemMap
  {
    eSSM_Undefined = -1,
    eSSM_Administration,
    eSSM_Acquisition,
    eSSM_Margin,
    eSSM_Restoration,
    eSSM_Mill,
    eSSM_Portal,
    eSSM_StackCollect,
    eSSM_StackDesign,
    eSSM_StackMill,
    eSSM_Configuration,
    eSSM_AboutCase,
    eSSM_CloseCase,
    eSSM_RecentFileList
  };


  /// <summary>
  /// For Administration through StackMill, the Activate code is ten times (that subsystem's
  /// ESubsystemMap value + 1) and the Flash code is five more; for example, Margin = 2 gives 30 and
  /// 35. Configuration, AboutCase, CloseCase and RecentFileList instead sit at 200, 210, 220 and
  /// 230.
  /// </summary>
  public enum EWorkflowMessageMapLevel1
  {
    eWMML1_Unknown = -1,
    eWMML1_Save = 0,
    eWMML1_SaveAs = 1,
    eWMML1_QuitRequest = 2,
    eWMML1_QuitResponse = 3,
    eWMML1_Import = 4,
    eWMML1_Export = 5,
    eWMML1_AdministrationActivate = 10,
    eWMML1_AdministrationFlash = 15,
    eWMML1_AcquisitionActivate = 20,
    eWMML1_AcquisitionFlash = 25,
    eWMML1_MarginActivate = 30,
    eWMML1_MarginFlash = 35,
    eWMML1_RestorationActivate = 40,
    eWMML1_RestorationFlash = 45,
    eWMML1_MillActivate = 50,
    eWMML1_MillFlash = 55,
    eWMML1_PortalActivate = 60,
    eWMML1_PortalFlash = 65,
    eWMML1_StackCollectActivate = 70,
    eWMML1_StackCollectFlash = 75,
    eWMML1_StackDesignActivate = 80,
    eWMML1_StackDesignFlash = 85,
    eWMML1_StackMillActivate = 90,
    eWMML1_StackMillFlash = 95,
    eWMML1_StackImport = 100,
    eWMML1_StackExport = 105,
    eWMML1_ConfigurationActivate = 200,
    eWMML1_PFDOpenCase = 201,
    eWMML1_AboutCaseActivate = 210,
    eWMML1_CloseCaseActivate = 220,
    eWMML1_RecentFileListActivate = 230,
    eWMML1_RestartOtherOS = 240,
    eWMML1_LicensemanagmentActivate = 250,
    eWMML1_HelpActivate = 260,
    eWMML1_ProductHomepageActivate = 270,
    eWMML1_AdministrationPlugins = 280,
    eWMML1_AboutDialogClosed = 300,
  };

  public enum EWorkflowMessageMapLevel2Administration
  {
    eWMML2A_CaseCreate = 0,
    eWMML2A_CaseDelete,
    eWMML2A_CaseOpen,
    eWMML2A_CaseClose,
    eWMML2A_CaseImport,
    eWMML2A_CaseExport,
    eWMML2A_RestorationCreate,
    eWMML2A_RestorationDelete,
    eWMML2A_ElementModify,
    eWMML2A_ElementsModifyAccept,
    eWMML2A_ElementsModifyCancel,
    eWMML2A_ElementsModifyStart,
    eWMML2A_PatientDelete,
    eWMML2A_PatientModifyAccept,
    eWMML2A_PatientModifyCancel,
    eWMML2A_PatientModifyStart,
    eWMML2A_PatientSelect,
    eWMML2A_PatientUnselect,
    eWMML2A_ToothSelect,
    eWMML2A_ToothUnselect,
    eWMML2A_DefineRestoration
  };

  /// <summary>
  /// Capture areas use 0–8 and device and capture commands use 20–26, while eWMML2A_ActivateArea is
  /// fixed at 30, leaving gaps between the groups.
  /// </summary>
  public enum EWorkflowMessageMapLevel2Acquisition
  {
    eWMML2A_AreaLowerJaw = 0,
    eWMML2A_AreaUpperJaw,
    eWMML2A_AreaBuccalReg,
    eWMML2A_AreaBiogenRefLower,
    eWMML2A_AreaBiogenRefUpper,
    eWMML2A_AreaGingivaMaskLower,
    eWMML2A_AreaGingivaMaskUpper,
    eWMML2A_AreaPreOpLower,
    eWMML2A_AreaPreOpUpper,
    eWMML2A_StartAcquisition = 20,
    eWMML2A_StopAcquisition,
    eWMML2A_Capture,
    eWMML2A_DeleteLastCaptured,
    eWMML2A_ControlDevice,
    eWMML2A_DeviceConnection,
    eWMML2A_SelectDevice,
    eWMML2A_ActivateArea = 30
  };

  public enum SiEAcqLiveViewOption
  {
    eALVO_IntensityView = 0,
    eALVO_HighView,
    eALVO_VoiceCommands,
  };


  public enum EWorkflowMessageMapCAD
  {
    eWMML2R_ActivateElement = 0,
    eWMML2R_SetCamera,
    eWMML2R_Zoom,
  }


  /// <summary>
  /// eIWMML3M_Back shares 0 with eIWMML3M_FirstMessage. The explicit 25 on eIWMML3M_NoTool matches
  /// the implicit sequence, so inserting a member above it would collide with it.
  /// </summary>
  public enum EInterfaceWorkflowMessageMapLevel3Margin
  {
    eIWMML3M_FirstMessage = 0,
    eIWMML3M_Back = 0,
    eIWMML3M_Forward,
    eIWWML3M_ReferenceToothCorrelation,
    eIWWML3M_ReferenceToothCenter,
    eIWWML3M_ReferenceToothCenterAfterLoad,
    eIWWML3M_ReferenceToothCenterReset,
    eIWWML3M_ReferenceToothRecomputeCopyLine,
    eIWMML3M_Undo,
    eIWMML3M_OK,
    eIWMML3M_Cancel,
    eIWMML3M_InsertionAxis,
    eIWMML3M_InsertionAxisDone,
    eIWMML3M_RestorationAxis,
    eIWMML3M_RestorationAxisDone,
    eIWMML3M_InsertionAxisVisualization,
    eIWMML3M_InsertionAxisLookAt,
    eIWMML3M_InsertionAxisReset,
    eIWMML3M_Trim,
    eIWMML3M_TrimDone,
    eIWMML3M_TrimEnterLine,
    eIWMML3M_TrimReset,
    eIWMML3M_TrimToolSelectionStart,
    eIWMML3M_ModelGenCavity,
    eIWMML3M_ToolSelectionStart,
    eIWMML3M_ToolStop,
    eIWMML3M_NoTool = 25,
    /// <summary>
    /// Tool messages run from 26 (also eIWMML3M_ToolCut) to 31, and eIWMML3M_AfterTool = 32 is one
    /// past the last tool, so a tool test is FirstTool &lt;= m &lt; AfterTool.
    /// </summary>
    eIWMML3M_FirstTool = 26,
    eIWMML3M_ToolCut = 26,
    eIWMML3M_ToolReplace,
    eIWMML3M_ToolSmooth,
    eIWMML3M_ToolFormAdd,
    eIWMML3M_ToolFormSubtract,
    eIWMML3M_ToolSmileDesignGuideline,
    eIWMML3M_AfterTool,
    eIWMML3M_NumMessages = eIWMML3M_AfterTool
  };

  /// <summary>
  /// Undefined and FirstMessage share 0, so real messages start with Back at 1, and
  /// eIWMML3R_NumMessages = 11 is one past eIWMML3R_Cancel.
  /// </summary>
  public enum EInterfaceWorkflowMessageMapLevel3Restoration
  {
    eIWMML3R_FirstMessage = 0,
    eIWMML3R_Undefined = 0,

    eIWMML3R_Back,
    eIWMML3R_Forward,
    eIWMML3R_ResetElement,
    eIWMML3R_UpdateRestoration,
    eIWMML3R_SelectionChanged,
    eIWMML3R_ToolSelectionStart,
    eIWMML3R_Undo,
    eIWMML3R_Reset,
    eIWMML3R_OK,
    eIWMML3R_Cancel,

    eIWMML3R_NumMessages
  }


  /// <summary>
  /// The low bit picks lock (0) or unlock (1), and the higher members are single bits that can be
  /// OR-ed on; for example, Unlock | Force | ShowAnimation = 11. Without a [Flags] attribute,
  /// ToString on that combination prints 11.
  /// </summary>
  public enum ELockInterfaceFlags
  {
    eLIFF_Lock = 0,
    eLIFF_Unlock,
    eLIFF_Force = 2,
    eLIFF_HideWaitCursor = 1 << 2,
    eLIFF_ShowAnimation = 1 << 3,
    eLIFF_ShowDescription = 1 << 4
  };

  public enum ELockInterfaceMode
  {
    eLIFM_NoVisualize = 0,
    eLIFM_Normal,
    eLIFM_SubSystemChange,
    eLIFM_ProgramStart,
    eLIFM_ProgramShutdown,
    eLIFM_CaseCreate,
    eLIFM_CaseClose,
    eLIFM_CaseLoad,
    eLIFM_CaseSave
  };

  public enum EProcessingMode
  {
    ePM_Unknown = 0,
    ePM_Grinding,
    ePM_Shaping
  };

  public enum ERestorationElementSelectionMessageType
  {
    eTSMT_Full,
    eTSMT_Update
  };
}
