/*
 * Builds the continuous tilt activity directly from the shared activity data and services. There
 * is no separate task, so BuildTask returns null and BuildActivity ignores its argument.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.ContinuousActivities
{
    public class ContinuousTiltActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new ContinuousTiltActivity(TomoActivityData, TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService, TomoActivityServices.StatusUpdateService, TomoActivityServices.PresetManager);
        }
    }
}
