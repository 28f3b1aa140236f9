/*
 * Supplies optimize-optics preset names, read once at construction from the preset mode manager
 * and kept as read-only values afterwards.
 */
namespace Applications.Tomography.BusinessLogic.OptimizeOptics
{
  using System;
  using SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizeOptics;
  using SciencesAppsShared.InfrastructureWpf.Annotations;

  public class TomoOptimizeOpticsParameters : IOptimizeOpticsParameters
  {
    public TomoOptimizeOpticsParameters([NotNull] IPresetModeManager presetModeManager)
    {
      // Fails before either preset lookup runs.
      if (presetModeManager == null) throw new ArgumentNullException(nameof(presetModeManager));

      // Acquisition uses the exposure preset and hole uses the eucentric preset.
      AcquisitionPresetName = presetModeManager.GetPresetName(CommonPresetEnum.Exposure);
      HolePresetName = presetModeManager.GetPresetName(CommonPresetEnum.Eucentric);
    }

    public string AcquisitionPresetName { get; }

    public string HolePresetName { get; }
  }
}
