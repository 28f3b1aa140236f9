/*
 * Supplies no separate task, and builds the probe-mode check from the sequencer's microscope
 * settings service, the status update service and the preset manager.
 */
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public class CheckProbeModeBetweenPresetsActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new CheckProbeModeBetweenPresetsActivity(TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService, TomoActivityServices.StatusUpdateService, TomoActivityServices.PresetManager);
        }
    }
}
