/*
 * Returns the stage to 0° alpha using the base tilt sequence, including its optional stepping and
 * backlash handling, all computed against 0° as the destination. The builder reuses the base
 * builder's move-stage task and changes only the activity it creates.
 */
using System.ComponentModel;
using Applications.Tomography.HealthMonitoring.Events;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    [Description("Tilt Stage to start position")]
    public class TiltStageToZeroDegreesActivity : TiltStageActivity
    {
        public TiltStageToZeroDegreesActivity(ITomoActivityData activityData, IMoveStageTask moveStageTask,
                                              IStatusUpdateService statusUpdateService,
                                              IHealthMonitorTomographyEvents healthMonitorTomographyEvents,
                                              IConfigHelper configHelper)
            :
                base(activityData, moveStageTask, statusUpdateService, healthMonitorTomographyEvents, configHelper)
        {
        }

        protected override double GetDestinationAngle()
        {
            // A fixed destination: the tilt scheme's current angle is ignored, and the
            // stage-tilted event reports 0.
            return 0;
        }
    }

    public class TiltStageToZeroDegreesActivityBuilder : TiltStageActivityBuilder
    {
        public override ITask BuildActivity(ITask task)
        {

            return new TiltStageToZeroDegreesActivity(TomoActivityData, task as IMoveStageTask, TomoActivityServices.StatusUpdateService, TomoActivityServices.HealthMonitorTomographyEvents, TomoActivityServices.ConfigHelper);
        }
    }
}
