/*
 * Type flags are single bits that can combine int, string and boolean, and eIVDO_Undefined = 0
 * precedes thirteen value objects numbered 1 to 13.
 */
namespace VelleVan.Consts
{
  public enum EInterfaceValueDataTypeFlags
  {
    eIVDT_Int = 1,
    eIVDT_String = 1 << 1,
    eIVDT_Boolean = 1 << 2,
  };

  public enum EInterfaceValueDataObject
  {
    eIVDO_Undefined = 0,
    eIVDO_DisplayUpperJaw,
    eIVDO_DisplayLowerJaw,
    eIVDO_DisplayRestorations,
    eIVDO_DisplayPreOp,
    eIVDO_DisplayGingivaMask,
    eIVDO_DisplayBiogenericReference,
    eIVDO_DisplayOcclusalContact,
    eIVDO_DisplayAproximalContact,
    eIVDO_ChangeOdontogram,
    eIVDO_ShowInsertionAxisDistal,
    eIVDO_ShowInsertionAxisMesial,
    eIVDO_ResetRememberAnswer,
    eIVDO_AutoCollapseToolMenu
  };
}
