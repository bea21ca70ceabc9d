/*
 * Declares integer-backed enums for activation modes, cursor shapes, tool items, baud rates,
 * case-load permissions, colour deviation, configuration categories, parameters and options,
 * control targets and cursor details. There is no logic here; each member is a plain int constant.
 * Any code that stores or exchanges these numbers depends on each member keeping its value. That
 * matters most where members are numbered implicitly, because inserting a member shifts every
 * value after it. Several enums reserve zero or a negative member for unknown, ignored or default,
 * while SiEConfigOptions has no such member.
 */
namespace VelleVan.Consts
{
  /// <summary>
  /// Zero is eM_Ignore, so a default-initialized field means "leave the current state alone";
  /// Activate and Deactivate are 1 and 2.
  /// </summary>
  public enum SiEActivationMode
  {
    eM_Ignore = 0,
    eM_Activate,
    eM_Deactivate,
  }

  /// <summary>
  /// Standard shapes run from eCS_Default = 1 to eCS_SizeVertical = 13, and eCS_Count = 14 equals
  /// the number of members before it, eCS_Undefined included.
  /// </summary>
  public enum SiEAdvancedCursorShapes
  {
    eCS_Undefined = 0,

    eCS_Default,
    eCS_HourGlass,
    eCS_AppStarting,
    eCS_Hand,
    eCS_UpArrow,
    eCS_Cross,
    eCS_No,
    eCS_Help,
    eCS_Text,
    eCS_Size,
    eCS_SizeDiagDown,
    eCS_SizeDiagUp,
    eCS_SizeHorizontal,
    eCS_SizeVertical,
    /// <summary>
    /// The tool-form shapes continue past the count as 15 through 19, with eCS_CCT = 20, so
    /// comparing a shape against eCS_Count separates standard shapes from these.
    /// </summary>
    eCS_Count,

    eCS_ToolFormAdd,
    eCS_ToolFormSubtract,
    eCS_ToolFormSmooth,
    eCS_ToolForm3D,
    eCS_ToolFormAutoform3D,

    eCS_CCT
  };

  /// <summary>
  /// Each member has an explicit value from 0 to 3, so reordering the members does not change their
  /// numbers.
  /// </summary>
  public enum SiEAreaSelectionType
  {
    eACT_Select = 0, // Scan area on/off
    eACT_Copy = 1,   // Copy (in Portal)
    eACT_Move = 2,   // Move
    eACT_Delete = 3  // Delete
  };

  /// <summary>
  /// Every member has an explicit value from 0 to 117, with no gaps or repeats, so a new item has
  /// to take 118 or higher to leave existing numbers intact.
  /// </summary>
  public enum SiEBagelItemType
  {
    eBIT_Unknown = 0,
    eBIT_ToolCut = 1,
    eBIT_ToolCutOutside = 2,
    eBIT_ToolCutInside = 3,
    eBIT_ToolCutLaterally = 4,
    eBIT_ToolReplace = 5,
    eBIT_ToolSmooth = 6,
    eBIT_ToolPaintVA = 7,
    eBIT_ToolSelect = 8,
    eBIT_ToolSelectNew = 9,
    eBIT_ToolSelectNewAll = 10,
    eBIT_ToolSelectAdd = 11,
    eBIT_ToolSelectRemove = 12,
    eBIT_ToolDelete = 13,
    eBIT_ToolOrigin = 14,
    eBIT_ToolTransform = 15,
    eBIT_ToolVolume = 16,
    eBIT_Tool2DCutView = 17,
    eBIT_ToolForm = 18,
    eBIT_ToolFormAdd = 19,
    eBIT_ToolFormSubtract = 20,
    eBIT_ToolFreeform = 21,
    eBIT_ToolMove = 22,
    eBIT_ToolPosition = 23,
    eBIT_ToolRotate = 24,
    eBIT_ToolPositionRotate = 25,
    eBIT_ToolPreselection = 26,
    eBIT_ToolDimension = 27,
    eBIT_ToolDimensionComplete = 28,
    eBIT_ToolDimensionMeDi = 29,
    eBIT_ToolDimensionBuLi = 30,
    eBIT_ToolContour = 31,
    eBIT_ToolContourPartial = 32,
    eBIT_ToolEditLines = 33,
    eBIT_ToolSprue = 34,
    eBIT_ToolAnalyse3D = 35,
    eBIT_ToolTilting = 36,
    eBIT_ToolsMillMove = 37,
    eBIT_ToolBlockRotate = 38,
    eBIT_ToolBlockMove = 39,
    eBIT_ToolEnterMargin = 40,
    eBIT_ToolEditMargin = 41,
    eBIT_ToolDeleteMargin = 42,
    eBIT_ToolEnterTrimline = 43,
    eBIT_ToolReset = 44,
    eBIT_ToolResetModel = 45,
    eBIT_ToolScale = 46,
    eBIT_Tool3DForm = 47,
    eBIT_Tool3DAutoForm = 48,
    eBIT_ToolReduce = 49,
    eBIT_ToolBioSlider = 50,
    eBIT_ToolRecalculateRestoration = 51,
    /// <summary>
    /// Although described as identical to another tool, this item and the two others so marked (53
    /// and 59) keep their own numbers, so comparing against one value does not match the other.
    /// </summary>
    eBIT_ToolRecalculateRestorationStartMenu = 52, // is identical to tool recalculate restoration
    eBIT_ToolContactsStartMenu = 53, // is identical to tool full contact
    eBIT_ToolBuccalCorrelation = 54,
    eBIT_ToolRestorationAxis = 55,
    eBIT_ToolConnectorPosition = 56,
    eBIT_ToolConnectorScale = 57,
    eBIT_ToolConnectorFreeform = 58,
    eBIT_ToolContact = 59, // is identical to tool full contact
    eBIT_ToolContactMesial = 60,
    eBIT_ToolContactDistal = 61,
    eBIT_ToolContactOcclusal = 62,
    eBIT_ToolManualContact = 63,
    eBIT_ToolSplit = 64,
    eBIT_ToolUnSplit = 65,
    eBIT_ToolGingivaAdjustment = 66,
    eBIT_UnlockTools = 67,
    eBIT_LockTools = 68,
    eBIT_ModelGenOrientation = 69,
    eBIT_ModelGenSegmentation = 70,
    eBIT_ModelGenDitching = 71,
    eBIT_ModelGenPinning = 72,
    eBIT_ModelGenExport = 73,
    eBIT_ToolAttachmentIntersect = 74,
    eBIT_ToolDefineSpheres = 75,
    eBIT_ToolAcceptForce = 76,
    eBIT_ToolStressType = 77,
    eBIT_ToolMaterial = 78,
    eBIT_ToolNothing = 79,
    eBIT_ToolUndo = 80,
    eBIT_ToolClose = 81,
    eBIT_ToolSlider = 82,
    eBIT_ToolClasp = 83,
    eBIT_ToolRetensionPlate = 84,
    eBIT_ToolRestSeat = 85,
    eBIT_ToolBasePlate = 86,
    eBIT_ToolLingualPlate = 87,
    eBIT_ToolConnectorPlate = 88,
    eBIT_ToolPin = 89,
    eBIT_ToolStopperPlate = 90,
    eBIT_ToolClaspAscent = 91,
    eBIT_ToolBorderEdge = 92,
    eBIT_ToolBacking = 93,
    eBIT_ToolSupportTube = 94,
    eBIT_ToolAddSurfaceStructure = 95,
    eBIT_SelectElement = 96,
    eBIT_DeleteElement = 97,
    eBIT_ToolMaterialThickness = 98,
    eBIT_ToolAddMaterialDrop = 99,
    eBIT_ToolClaspProfile = 100,
    eBIT_ClaspTypeMolar = 101,
    eBIT_ClaspTypePreMolar = 102,
    eBIT_ClaspTypeRing = 103,
    eBIT_ToolClaspFlipProfile = 104,
    eBIT_ToolReferenceJaw = 105,
    eBIT_ToolReferenceJawImport = 106,
    eBIT_ToolRemoveRefJaw = 107,
    eBIT_ToolReplaceRefJaw = 108,
    eBIT_ToolRegisterRefJaw = 109,
    eBIT_ToolBlockoutSubtract = 110,
    eBIT_ToolBlockoutForm = 111,
    eBIT_ToolBlockoutAdd = 112,
    eBIT_ToolBlockoutSmooth = 113,
    eBIT_ToolLineReplaceSegment = 114,
    eBIT_ToolDefault = 115,
    eBIT_ToolEmptyBTN = 116,
    eBIT_ToolPartialShape = 117
  }

  /// <summary>
  /// Each member's value equals the rate it names, so casting to int gives the rate directly; for
  /// example, (int)eBR_115200 is 115200.
  /// </summary>
  public enum SiEBaudRates
  {
    eBR_50 = 50,
    eBR_300 = 300,
    eBR_1200 = 1200,
    eBR_2400 = 2400,
    eBR_4800 = 4800,
    eBR_9600 = 9600,
    eBR_19200 = 19200,
    eBR_38400 = 38400,
    eBR_57600 = 57600,
    eBR_115200 = 115200,
    eBR_230400 = 230400,
    eBR_460800 = 460800,
    eBR_500000 = 500000

  };

  /// <summary>
  /// -1 skips the check and 0 permits loading; 1 to 7 are denial reasons and 8 is a second allowed
  /// state, so telling allowed from denied needs the range 1–7 rather than a test for nonzero.
  /// </summary>
  public enum SiECaseLoadPermission
  {
    eCLP_Ignore = -1,
    eCLP_Allowed = 0,
    eCLP_Denied_PAYG = 1,
    eCLP_Denied_ACDI = 2,                  // deny open case on "camera without soulmate"
    eCLP_Denied_Portal = 3,
    eCLP_Denied_InLab = 4,
    eCLP_Denied_Cerec = 5,
    eCLP_Denied_Connect = 6,
    eCLP_Denied_Unknown = 7,
    eCLP_Allowed_Connect = 8,
  };

  /// <summary>
  /// The sign gives the direction (-1 lower, 0 none, +1 higher), and -2 sits outside that range to
  /// mark an entry to ignore.
  /// </summary>
  public enum SiEColorDeviation
  {
    eCD_Ignore = -2,
    eCD_Decrease = -1,
    eCD_NoDeviation = 0,
    eCD_Increase = 1
  }

  /// <summary>
  /// Zero is reserved for an unknown category; real categories run from 1 to 6.
  /// </summary>
  public enum SiEConfig
  {
    eC_ConfigUnknown = 0,
    eC_Parameters,
    eC_Devices,
    eC_Network,
    eC_Interface,
    eC_Options,
    eC_Settings
  }

  /// <summary>
  /// Numbering starts at 0 with no unknown member, so default(SiEConfigOptions) is
  /// eCO_OdontogramUSA rather than an empty value.
  /// </summary>
  public enum SiEConfigOptions
  {
    eCO_OdontogramUSA = 0,
    eCO_OpenConnectPortal,
    eCO_ShowParameterBeforeRestorationCalculation,
    eCO_ActivateBiteRegistration,
    eCO_WarningMessages,
    eCO_SidexisDatabase,
    eCO_RestorationCalculation,
    eCO_ToolAid,
    eCO_Language,
    eCO_AutoPrintLegend,
    eCO_ShowLegendAfterMill,
    eCO_AutoGenerateStackName,
    eCO_AutoAddToStack,
    eCO_VirtualArticulator,
    eCO_SmileDesign,
    eCO_PrepCheckVisualizationMode
  }

  /// <summary>
  /// Values are implicit from eCP_ParamUnknown = 0 up to eCP_ModelGenBaseplatePinSafety = 80; the
  /// blank line before eCP_BarHeight adds no gap, so eCP_BarHeight is 41.
  /// </summary>
  public enum SiEConfigParameters
  {
    eCP_ParamUnknown = 0,
    eCP_AproximalContactStrength,
    eCP_OcclusalContactStrength,
    eCP_OcclusalOffset,
    eCP_MarginThickness,
    eCP_MarginAngle,
    eCP_MarginDepth,
    eCP_VeneerThickness,
    eCP_MinimalThickness,
    eCP_MinimalRadialThickness,
    eCP_MinimalOcclusalThickness,
    eCP_GingivalSpacing,
    eCP_GingivalDepth,
    eCP_GingivalPlacementPressure,
    eCP_LingualOpeningAngle,
    eCP_ShoulderWidthAbutment,
    eCP_ShoulderWidthTelescope,
    eCP_TelescopeAngle,
    eCP_TelescopeHeigth,
    eCP_MillingToolRadius,
    eCP_RemoveUndercuts,
    eCP_AdhesiveGap,
    eCP_Spacer,
    eCP_MinimalBorderAngle,
    eCP_BaseHeight,
    eCP_CervicalShoulderRampAngleAbutment,
    eCP_CervicalShoulderRampAngleTelescope,
    eCP_CervicalShoulderHeightAbutment,
    eCP_CervicalShoulderHeightTelescope,
    eCP_OcclusalShoulderWidth,
    eCP_OcclusalShoulderAngle,
    eCP_EmergenceAngle,
    eCP_AttachmentDiameter,
    eCP_AttachmentHeight,
    eCP_AttachmentBridgeLength,
    eCP_AttachmentBridgeWidth,
    eCP_AttachmentGingivaSpace,
    eCP_AttachmentHasSlope,
    eCP_AttachmentHasShoulder,
    eCP_AttachmentSpacerValue,
    eCP_AttachmentShoulderOffset,

    eCP_BarHeight,
    eCP_BarWidth,
    eCP_BarConeAnngle,
    eCP_BarSmoothingRadius,
    eCP_BarInterdentalSpace,
    eCP_ModelGenDimensionHeightMin,
    eCP_ModelGenDimensionHeightMax,
    eCP_ModelGenDimensionWidthMax,
    eCP_ModelGenOrientationTiltAngleMax,
    eCP_ModelGenSegmentationCutWidth,
    eCP_ModelGenSegmentationSafety,
    eCP_ModelGenDitchingAngle,
    eCP_ModelGenDitchingHeightMin, // not used
    eCP_ModelGenDitchingHeightMax, // not used
    eCP_ModelGenDitchingContractionHeight,
    eCP_ModelGenDitchingContractionStrength,
    eCP_ModelGenBaseplateDistance,
    eCP_ModelGenBaseplatePinDiameter,
    eCP_ModelGenBaseplatePinLength,
    eCP_ModelGenBaseplatePinSpacing,
    eCP_ModelGenBaseplateLateralSpace,
    eCP_ModelGenBaseplateOcclusalSpace,
    eCP_ModelGenCaveLateralThickness,
    eCP_ModelGenCaveOcclusalThickness,
    eCP_ModelGenCaveEnabled,
    eCP_ModelGenAssertMinimumBuildAngle,
    eCP_ModelGenMinimumBuildAngle,
    eCP_ModelGenCaveAllowFullJaws, // unused at base parameters
    eCP_ModelGenBottomLabelEnabled,
    eCP_ModelGenBottomLabelDepth,
    eCP_ModelGenBottomLabelHeight,
    eCP_ModelGenSideLabelEnabled,
    eCP_ModelGenSideLabelThickness,
    eCP_ModelGenSideLabelHeight,
    eCP_ModelGenBridgeDivergationAngle,
    eCP_ModelGenBridgeFreeLength,
    eCP_ModelGenBridgePinThickness,
    eCP_ModelGenBridgeLabelThickness,
    eCP_ModelGenBottomLabelSafety,
    eCP_ModelGenBaseplatePinSafety,

    /// <summary>
    /// The explicit 81 equals what implicit numbering gives after 80, so inserting a member above
    /// this line would make two members share a value instead of shifting these.
    /// </summary>
    eCP_AnteriorBiogenericPreselection = 81,
    eCP_PosteriorBiogenericPreselection,
    eCP_UseHorizontalConnector,
    eCP_CrossSectionDiameter,
    eCP_RestorationDistance,

    // not cached as parameter (local usage), common button id
    eCP_ApplyForAll = 86
  }

  /// <summary>
  /// Targets are numbered by hand from 0 to 4, so their order in the source does not affect their
  /// values.
  /// </summary>
  public enum SiEControlTarget
  {
    eCT_MillDeviceConfiguration = 0,
    eCT_MillDeviceCalibration = 1,
    eCT_MillDeviceInstrumentsChange = 2,
    eCT_MillDeviceInstrumentsBroken = 3,
    eCT_ApplicationLogo = 4,
  }

  /// <summary>
  /// -1 is the default kind and 0 is eCTK_MillDevice, so a zero-initialized field names the mill
  /// device, not the default.
  /// </summary>
  public enum SiEControlTargetKind
  {
    eCTK_Default = -1,
    eCTK_MillDevice = 0,
  }

  /// <summary>
  /// eCD_Count = 14 counts eCD_Unknown plus the thirteen details after it; SiEColorDeviation also
  /// uses the eCD_ prefix, but the two are separate types whose values do not mix without a cast.
  /// </summary>
  public enum SiECursorDetail
  {
    eCD_Unknown = 0,
    eCD_Height,
    eCD_FissureHeight,
    eCD_Thickness,
    eCD_ConnectorThickness,
    eCD_CrossSection,
    eCD_Distance,
    eCD_Width,
    eCD_Undercut,
    eCD_DistanceCursor,
    eCD_DistanceSpan,
    eCD_DistanceTape,
    eCD_PrepCheckTool,
    eCD_PrepCheckAngle,
    eCD_Count
  };
}
