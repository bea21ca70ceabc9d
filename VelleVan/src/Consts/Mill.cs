/*
 * Milling modes and option indices, both numbered from zero with no unknown member.
 */
namespace VelleVan.Consts
{
  public enum EMillMode
  {
    eMM_FastMilling,
    eMM_NormalMilling,
    eMM_PreciseMilling
  }

  public enum EMillOptions
  {
    eMO_EndoMode = 0,
    eMO_SinterSupport = 1,
    eMO_BurSet = 2
  }
}
