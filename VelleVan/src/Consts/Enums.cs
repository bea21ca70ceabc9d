/*
 * Gives the managed API typed names for the RT-library's data types, with only one or two named
 * members per enum and none in the empty ones, so most values reach these types as cast ints. An
 * enum still holds any int, so a value with no member here is kept as it is and prints as its
 * number. The member at 0, if any, is what a new field or default(T) holds.
 */
namespace VelleVan.Consts
{
  /// <summary>
  /// Enums of the data types whose full lists live in the RT-library; only the members this
  /// library names are listed here. Ignore members are -1, Unknown members 0.
  /// </summary>
  public enum ED3DImageScenes
  {
    /// <summary>
    /// Main is 0 and so is the default: a scene field or argument left unset names the main scene.
    /// </summary>
    eD3DIS_Main = 0,
    eD3DIS_3DPreview = 1
  };

  /// <summary>
  /// Register is 0, so a zero-initialised action reads as Register, not as an unknown value.
  /// </summary>
  public enum EDeviceChangeAction { eDCA_Register = 0 };
  public enum EDeviceChangeEvent { eDCE_Changed = 0 };
  public enum EInterfaceRestorationDesignMode { eIRDM_Unknown = 0 };
  public enum EInterfaceRestorationType { eIRT_RestorationUnknown = 0 };
  /// <summary>
  /// With Ignore at -1, the default 0 has no name in this or the other Ignore enums below, so a
  /// zero-initialised field of these types is neither Ignore nor any listed member.
  /// </summary>
  public enum SiEDeviceType { eDT_Ignore = -1 };
  public enum SiEDockBarElementStatus { eDBES_Ignore = -1 };
  public enum SiEExtendedDockBarTransformation { eEDBT_Ignore = -1 };
  public enum SiEInterfaces { eI_Ignore = -1 };
  public enum SiEJobStatus { eJS_Ignore = -1 };
  public enum SiEParameterGroup { ePG_Unknown = 0 };
  public enum SiEResponseType { eRT_Ignore = -1 };
  public enum SiERestorationElementLayer { eREL_Ignore = -1 };
  public enum SiERestorationMode { eRM_Ignore = -1 };
  public enum SiESidePanelItemType { eSPIT_Unknown = 0 };
  public enum SiEStackStatus { eSS_Ignore = -1 };
  /// <summary>
  /// Vertical sits at 0 and is the default alignment; no Unknown member marks an unset value here.
  /// </summary>
  public enum SiEToolAidAlignment { eTAA_Vertical = 0 };
  public enum SiEToolAidFunction { eTAF_Unknown = 0 };
  public enum SiEToolAidItemType { eTAIT_Unknown = 0 };
  public enum SiEToothSelectorElementSelectionMode { eTSESM_Ignore = -1 };
  public enum SiEToothSelectorMessageMode { eTSMM_Ignore = -1 };
  public enum SiEViewOptionsItemType { eVOIT_Unknown = 0 };
  public enum SiEViewOptionsMode { eVOM_Unknown = 0 };
  public enum SiEViewOptionsType { eVOT_Unknown = 0 };

  /// <summary>
  /// These enums have no members: every value is a cast int, Enum.IsDefined is false for all of
  /// them, and ToString gives the number, e.g. (SiETabName)3 prints "3".
  /// </summary>
  public enum ECADValueDataObject { };
  public enum ECAIAreaType { };
  public enum ECAIThumbnailArea { };
  public enum ECAIThumbnailFilter { };
  public enum ECAIThumbnailModify { };
  public enum ECAIThumbnailOptions { };
  public enum ECAIThumbnailSelect { };
  public enum ECAIThumbnailStatus { };
  public enum ECAIThumbnailType { };
  public enum EInterfaceJaw { };
  public enum SiEDeviceStatus { };
  public enum SiEDeviceStatusIcon { };
  public enum SiEDisplayType { };
  public enum SiEDockBarGenericElementStatus { };
  public enum SiEDragDropAction { };
  public enum SiEDragDropEffect { };
  public enum SiEDragDropTarget { };
  public enum SiEFeaturePoint { };
  public enum SiEGenericElementLayer { };
  public enum SiEInterfaceModelGenBaseplate { };
  public enum SiELegendDetail { };
  public enum SiENotifications { };
  public enum SiEParameterControlType { };
  public enum SiEParameterVisualValue { };
  public enum SiEProductType { };
  public enum SiERangeManipulation { };
  public enum SiERestorationSuitability { };
  public enum SiESelectionTarget { };
  public enum SiESelectionTargetKind { };
  public enum SiEStackDisplayType { };
  public enum SiEStackExport { };
  public enum SiETabName { };
  public enum SiEThumbnailSelectionType { };
  public enum SiEToothState { };
}

namespace VelleVan
{
  /// <summary>
  /// Level of a log entry
  /// </summary>
  public enum SiELogLevel { Trace, Debug, Info, Warn, Error, Fatal };

  /// <summary>
  /// Category of a log entry
  /// </summary>
  public enum SiELogCategory { Generic };

  /// <summary>
  /// Component of a log entry; Unknown takes the last known component
  /// </summary>
  public enum SiELogComponent { Unknown };
}
