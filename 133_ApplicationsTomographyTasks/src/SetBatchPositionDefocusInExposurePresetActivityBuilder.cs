/*
 * Builds the batch-position defocus activity with no separate task. BuildTask returns null, and
 * BuildActivity ignores its argument and uses the shared activity data and preset manager.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class SetBatchPositionDefocusInExposurePresetActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new SetBatchPositionDefocusInExposurePresetActivity(TomoActivityData, TomoActivityServices.PresetManager);
        }
    }
}
