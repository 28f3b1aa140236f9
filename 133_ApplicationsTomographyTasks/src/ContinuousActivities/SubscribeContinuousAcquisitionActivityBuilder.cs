/*
 * Builds the continuous acquisition activity from the shared data and services. It has no separate
 * task, so BuildTask returns null and the task argument is ignored. ITaskExecutionService is
 * resolved from the service provider rather than taken from the activity services.
 */
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Microsoft.Practices.Unity;

namespace Applications.Tomography.Tasks.ContinuousActivities
{
    public class SubscribeContinuousAcquisitionActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            // The tilt producer is not set here; it must be assigned before Schedule, or Schedule
            // throws.
            return new SubscribeContinuousAcquisitionActivity(TomoActivityData,
                                                              TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService,
                                                              TomoActivityServices.MicroscopeService,
                                                              TomoActivityServices.PresetManager, 
                                                              ServiceProvider.Resolve<ITaskExecutionService>(),
                                                              TomoActivityServices.StatusUpdateService);
        }
    }
}
