/*
 * Adapts the shared gain reference acquisition to tomography: the constructor passes its
 * dependencies straight to the base class, and the only change in behaviour is permitting higher
 * magnification.
 */
namespace Applications.Tomography.BusinessLogic.OptimizeOptics
{
  using Rendario.Applications.Common.Services;
  using SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizeOptics;
  using SciencesAppsShared.Types.MicroscopeConfig;

  public class TomoGainReferenceAcquisition : GainReferenceAcquisition
  {
    public TomoGainReferenceAcquisition(IMicroscopeConfigRepository microscopeConfigRepository, IOptimizeOpticsParameters optimizeOpticsParameters, IMicroscopeService microscopeService) : base(microscopeConfigRepository, optimizeOpticsParameters, microscopeService)
    {
    }

    /// <summary>
    /// Fixed at true for every instance, overriding the base class value.
    /// </summary>
    public override bool CanUseHigherMagnification => true;
  }
}
