/*
 * Builds the phase plate start-up check pair. BuildTask creates the check task from the microscope
 * service, the sequencer's microscope settings repository and the preset manager, and
 * BuildActivity wraps whatever task it is given in the activity.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.PhasePlate
{
    public class PhasePlateStartUpCheckActivityBuilder :ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new PhasePlateStartUpCheckTask(TomoActivityServices.MicroscopeService, 
                TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService,
                TomoActivityServices.PresetManager);
        }

        public override ITask BuildActivity(ITask task)
        {
            return new PhasePlateStartUpCheckActivity(task);
        }
    }
}
