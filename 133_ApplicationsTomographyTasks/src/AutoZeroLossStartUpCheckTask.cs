/*
 * Fails a tilt series start-up when auto zero loss is active but the ZeroLossPeak preset has its
 * energy selection slit explicitly not inserted.
 */
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data.StartUpCheck;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
  public class AutoZeroLossStartUpCheckTask : ControllableCompositeTask, IAutoZeroLossStartUpCheckTask, ITask
  {
    private readonly IPresetModeManager _presetModeManager;
    private readonly IMicroscopeConfigRepository _moduleConfigurationService;

    public bool IsAutoZeroLossActive { get; set; }

    public AutoZeroLossStartUpCheckTask(
      IMicroscopeConfigRepository moduleConfigurationService,
      IPresetModeManager presetManager)
    {
      this._presetModeManager = presetManager;
      this._moduleConfigurationService = moduleConfigurationService;
    }
    protected override void OnExecute()
    {
      // An inactive check does nothing, so IsAutoZeroLossActive must be set before Execute for the
      // slit to be checked at all.
      if (!this.IsAutoZeroLossActive)
        return;
      bool? slitInserted = this._moduleConfigurationService.GetSettingsForPreset(this._presetModeManager.GetPresetName(CommonPresetEnum.ZeroLossPeak)).Optics.EnergyFilter.EnergySelectionSlitInserted;
      // Only an explicit false fails; a null value, where the preset leaves the slit state unset,
      // passes. The exception carries the resource's error description.
      if (slitInserted.HasValue && !slitInserted.Value)
        throw new TiltSeriesStartUpCheckFailedException(Resources.AutoZeroLossStartUpCheckErrorDescription);
    }
  }
}
