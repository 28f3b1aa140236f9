/*
 * Builds the start-up check over the sequencer's microscope settings service and the preset
 * manager, and wraps it with the microscope service and activity data that the activity reads when
 * preparing it.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
  public class AutoZeroLossStartUpCheckActivityBuilder : ActivityBuilderBase
  {
    public override ITask BuildTask()
    {
      return new AutoZeroLossStartUpCheckTask(this.TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService, this.TomoActivityServices.PresetManager);
    }

    public override ITask BuildActivity(ITask task)
    {
      return new AutoZeroLossStartUpCheckActivity(task as IAutoZeroLossStartUpCheckTask, this.TomoActivityServices.MicroscopeService, this.TomoActivityData);
    }
  }
}
