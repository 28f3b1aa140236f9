/*
 * Supplies TEM and STEM variants of the set-optics task and activity to the instrument-specific
 * base builder. Both activities receive the same microscope settings service, status update
 * service and preset manager. Only the task type and the activity class differ between the two
 * variants.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class SetOpticsActivityBuilder : InstrumentActivityBuilderBase
    {
        protected override ITask BuildTemTask()
        {
            return new SetOpticsTask(null);
        }

        protected override ITask BuildTemActivity(ITask task)
        {
            return new SetTemOpticsActivity(TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService,
                task as ISetOpticsTask, TomoActivityServices.StatusUpdateService, TomoActivityServices.PresetManager);
        }

        protected override ITask BuildStemTask()
        {
            return new SetStemOpticsTask();
        }

        protected override ITask BuildStemActivity(ITask task)
        {
            return new SetStemOpticsActivity(TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService,
                task as ISetStemOpticsTask, TomoActivityServices.StatusUpdateService, TomoActivityServices.PresetManager);
        }
    }
}
