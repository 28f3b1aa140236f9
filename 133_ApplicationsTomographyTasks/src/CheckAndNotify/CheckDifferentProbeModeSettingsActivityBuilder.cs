/*
 * Creates the probe-mode settings check with no underlying task, giving it the microscope settings
 * service from the sequencer settings and the status service.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public class CheckDifferentProbeModeSettingsActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new CheckDifferentProbeModeSettingsActivity(TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService,
                                                               TomoActivityServices.StatusUpdateService);
        }
    }
}
