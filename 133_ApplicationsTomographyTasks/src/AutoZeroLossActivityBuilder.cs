/*
 * Builds the auto zero loss task through the AutoFunctions TaskFactory, using the acquisition
 * settings of the AutoZeroLoss preset, and wraps it in AutoZeroLossActivity. A configuration flag
 * chooses how those settings reach the task.
 */
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Utilities;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using TaskFactory = Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.TaskFactory;

namespace Applications.Tomography.Tasks
{
  public class AutoZeroLossActivityBuilder : ActivityBuilderBase
  {
    public override ITask BuildActivity(ITask task)
    {
      return new AutoZeroLossActivity(task as IAutoZeroLossTask);
    }

    public override ITask BuildTask()
    {
      bool iliadTaskEnabled = this.TomoActivityServices.ConfigHelper.IsAutoZeroLossIliadTaskEnabled();
      // The factory is given a null column valves service.
      TaskFactory taskFactory = new TaskFactory(this.TomoActivityServices.AcquireTestImageService, this.TomoActivityServices.MicroscopeService, (IAutomateColumnValvesService) null, this.TomoActivityServices.AcquireImageTaskFactory);
      // When the preset is not available, the name falls back to string.Empty. The settings below
      // are read only if the available presets contain the chosen name; otherwise they stay null.
      string presetName = this.TomoActivityServices.PresetManager.IsPresetAvailable(CommonPresetEnum.AutoZeroLoss) ? this.TomoActivityServices.PresetManager.GetPresetName(CommonPresetEnum.AutoZeroLoss) : string.Empty;
      Acquisition microscopeSettings = this.TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService.GetAvailablePresets().ContainsKey(presetName) ? this.TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService.GetSettingsForPreset(presetName).Acquisition : (Acquisition) null;
      IAutoZeroLossTask autoZeroLossTask;
      // With the flag on, the task is created without arguments and the settings are then set on
      // its AcquisitionSettings property; otherwise they go to the factory overload together with
      // a null second argument.
      if (iliadTaskEnabled)
      {
        autoZeroLossTask = taskFactory.CreateAutoZeroLossTask();
        autoZeroLossTask.AcquisitionSettings = microscopeSettings;
      }
      else
        autoZeroLossTask = taskFactory.CreateAutoZeroLossTask(microscopeSettings, (string) null);
      return autoZeroLossTask;
    }
  }
}
