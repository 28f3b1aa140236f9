/*
 * Tilts the stage to the largest-magnitude end angle of the tilt scheme, reusing the base tilt
 * sequence but with backlash always disabled. The builder reuses the base builder's move-stage
 * task.
 */
using Applications.Tomography.HealthMonitoring.Events;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Math = System.Math;

namespace Applications.Tomography.Tasks
{
    public class TiltStageToMaxAngleActivity : TiltStageActivity
    {
        public TiltStageToMaxAngleActivity(ITomoActivityData activityData, IMoveStageTask moveStageTask,
                                           IStatusUpdateService statusUpdateService,
                                           IHealthMonitorTomographyEvents healthMonitorTomographyEvents,
                                           IConfigHelper configHelper)
            :
                base(activityData, moveStageTask, statusUpdateService, healthMonitorTomographyEvents, configHelper)
        {
        
        }

        protected override double GetDestinationAngle()
        {
            // Takes the last angle of each list in the tilt scheme and keeps the one with the
            // largest absolute value, sign included; each list must hold at least one angle.
            // Example: last angles 60, -65 and 65 give -65, because a tie does not replace the
            // earlier value. With no lists the result is 0.
            double maxAngleSoFar = 0;
            var batchCount = ActivityData.TiltSchemeParameters.TiltSchemeAngles.Count;
            for (int i = 0; i < batchCount; i++)
            {
                var anglesCount = ActivityData.TiltSchemeParameters.TiltSchemeAngles[i].Count;
                var currentAngle = ActivityData.TiltSchemeParameters.TiltSchemeAngles[i][anglesCount - 1];
                if (Math.Abs(maxAngleSoFar) < Math.Abs(currentAngle))
                {
                    maxAngleSoFar = currentAngle;
                }
            }
            return maxAngleSoFar;
        }

        protected override void SetBackLashValues()
        {
            // Backlash is switched off regardless of ApplyBacklash, so the base class's limit
            // check never runs for this target.
            MoveStageTask.DoApplyBacklash = false;
            MoveStageTask.BackLashADirection = BackLashADirection.Off;
        }
    }

    public class TiltStageToMaxAngleActivityBuilder : TiltStageActivityBuilder
    {
        public override ITask BuildActivity(ITask task)
        {
            return new TiltStageToMaxAngleActivity(TomoActivityData, task as IMoveStageTask, TomoActivityServices.StatusUpdateService, TomoActivityServices.HealthMonitorTomographyEvents, TomoActivityServices.ConfigHelper);
        }
    }
}
