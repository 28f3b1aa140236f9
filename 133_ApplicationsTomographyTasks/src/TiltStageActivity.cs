/*
 * Tilts the stage alpha axis to a destination angle through an inner move-stage task, optionally
 * approaching it first in fixed steps and optionally with backlash compensation. Execute
 * configures the move task and subscribes to its settling notifications, then performs the stepped
 * and final moves and raises a stage-tilted event. The finally block always unsubscribes, even
 * when a move throws. Subclasses change the target by overriding GetDestinationAngle and the
 * backlash handling by overriding SetBackLashValues.
 */
using System;
using System.ComponentModel;
using Applications.Tomography.HealthMonitoring.Events;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Utilities;
using Rendario;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks
{
    [Description("Tilt Stage")]
    public class TiltStageActivity : ITask
    {
        private const double TiltStepInDegree = 5.0;

        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IHealthMonitorTomographyEvents _healthMonitorTomographyEvents;
        private readonly IConfigHelper _configHelper;
        private double? _backlashMoveInDeg;


        public TiltStageActivity(ITomoActivityData activityData, IMoveStageTask moveStageTask, 
            IStatusUpdateService statusUpdateService, IHealthMonitorTomographyEvents healthMonitorTomographyEvents, 
            IConfigHelper configHelper)
        {
            ActivityData = activityData;
            _statusUpdateService = statusUpdateService;
            _healthMonitorTomographyEvents = healthMonitorTomographyEvents;
            MoveStageTask = moveStageTask;
            _configHelper = configHelper;
        }

        protected ITomoActivityData ActivityData { get; private set; }
        protected IMoveStageTask MoveStageTask { get; private set; }
        
        protected double DestinationAngleInDegrees { get; private set; }
        public double StageRelaxationTime { get; set; }
        public bool ApplyBacklash { get; set; }
        public bool MoveInSteps { get; set; }
        protected virtual ITiltSchemeParameters TiltSchemeParameters { get { return ActivityData.TiltSchemeParameters; } }

        /// <summary>
        /// Reads the backlash move from configuration on first use and caches it for the lifetime
        /// of this activity instance.
        /// </summary>
        private double BacklashMoveInDeg
        {
            get
            {
                if (_backlashMoveInDeg == null)
                {
                    _backlashMoveInDeg = _configHelper.GetBacklashMoveInDeg(2);
                }
                return _backlashMoveInDeg.Value;
            }
        }

        public virtual void Execute()
        {
            try
            {
                PrepareTask();
                if (MoveInSteps)
                {
                    MoveUpInSteps();
                }
                TiltAlpha();

                // Reached only if every move completed without throwing.
                _healthMonitorTomographyEvents.RaiseStageTilted(DestinationAngleInDegrees);
            }
            finally
            {
                CompleteTask();
            }
        }

        private void TiltAlpha()
        {
            SetBackLashValues();

            _statusUpdateService.ReportMessage(string.Format("Tilting Stage to {0:F2}°.", DestinationAngleInDegrees));
            // The other components are zero, because PrepareTask restricted the movement mask to
            // axis A and turned off relative moves; the angle is converted to radians for the
            // stage.
            MoveStageTask.TargetStagePosition = new StagePosition(0, 0, 0, DestinationAngleInDegrees.ToRadians(), 0);
            MoveStageTask.RelaxationTime = StageRelaxationTime;
            MoveStageTask.Execute();
        }

        private void MoveUpInSteps()
        {
            _statusUpdateService.ReportMessage(string.Format("Tilting Stage to {0:F2}° in steps.", DestinationAngleInDegrees));
            // Starts from the stage's current alpha in degrees, rounded to the nearest whole
            // degree (12.6 becomes 13, -12.5 becomes -12), so 5° steps from it stay on whole
            // degrees.
            var currentTiltAngle = OmpFactory.Instrument.Column.Stage.Position.A.ToDegrees();
            currentTiltAngle = Math.Floor(currentTiltAngle + 0.5);
            // Intermediate steps neither wait for relaxation nor apply backlash; TiltAlpha sets
            // both from the activity's settings for the final move.
            MoveStageTask.RelaxationTime = 0;
            MoveStageTask.DoApplyBacklash = false;
            // Steps continue while RangeComparer judges the remaining distance to be greater than
            // one step. Example: from 0° to 17° the stage visits 5°, 10° and 15°, then stops with
            // 2° left, which TiltAlpha covers in the final move.
            while (
                RangeComparer.Compare(Math.Abs(DestinationAngleInDegrees - currentTiltAngle), Math.Abs(TiltStepInDegree)) >
                0)
            {
                // The step direction follows the sign of the remaining distance to the destination,
                // so each step moves toward the target.
                currentTiltAngle += TiltStepInDegree*Math.Sign(DestinationAngleInDegrees - currentTiltAngle);
                MoveStageTask.TargetStagePosition = new StagePosition(0, 0, 0, currentTiltAngle.ToRadians(), 0);
                MoveStageTask.Execute();
            }
        }

        private void PrepareTask()
        {
            DestinationAngleInDegrees = GetDestinationAngle();
            // Absolute, alpha-only moves without piezo; these settings stay on the move task for
            // both the stepped and the final moves.
            MoveStageTask.DoMoveRelative = false;
            MoveStageTask.MovementMask = StageAxisMask.A;
            MoveStageTask.UsePiezoWhenAvailable = false;
            // This subscription is paired with the unsubscription in CompleteTask, which Execute
            // runs in finally, so repeated runs on the same move task do not stack handlers.
            MoveStageTask.SettlingTimeUpdateNotification += SettlingTimeUpdateNotificationHandler;
        }

        private void CompleteTask()
        {
            MoveStageTask.SettlingTimeUpdateNotification -= SettlingTimeUpdateNotificationHandler;
        }

        private void SettlingTimeUpdateNotificationHandler(object sender, int relaxationTime)
        {
            _statusUpdateService.ReportMessage(string.Format("Tilting Stage is settling, {0:F2}s left.", ((double)relaxationTime).ToSeconds()));
        }

        protected virtual void SetBackLashValues()
        {
            MoveStageTask.DoApplyBacklash = GetApplyBacklash();
            // The direction comes from the tilt scheme whenever ApplyBacklash is set, even if the
            // limit check turned backlash off.
            MoveStageTask.BackLashADirection = ApplyBacklash
                                                   ? TiltSchemeParameters.BackLashADirection
                                                   : BackLashADirection.Off;
        }

        /// <summary>
        /// Backlash is applied only when ApplyBacklash is set and the destination minus the signed
        /// backlash move lies within the alpha limits. Example: with a configured 2° move and a 60°
        /// destination, Increasing checks 58° and Decreasing checks 62°, each converted to radians
        /// for the limit test.
        /// </summary>
        protected bool GetApplyBacklash()
        {
            if (!ApplyBacklash)
            {
                return false;
            }

            // check if stage limits are hit
            var backlashDirection = TiltSchemeParameters.BackLashADirection;
            double backlashMoveInDeg;
            switch (backlashDirection)
            {
                case BackLashADirection.Increasing:
                    backlashMoveInDeg = Math.Abs(BacklashMoveInDeg);
                    break;
                case BackLashADirection.Decreasing:
                    backlashMoveInDeg = -Math.Abs(BacklashMoveInDeg);
                    break;
                case BackLashADirection.Off:
                    // Off keeps the configured value with its own sign.
                    backlashMoveInDeg = BacklashMoveInDeg;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("backlashDirection", backlashDirection, @"Invalid backlash direction");
            }

            var destinationWithBacklashInDeg = DestinationAngleInDegrees - backlashMoveInDeg;
            RangeData<double> axesLimits = OmpFactory.Instrument.Column.Stage.GetAxesLimits(StageAxisMask.A);
            return axesLimits.ContainsValue(destinationWithBacklashInDeg.ToRadians());
        }

        /// <summary>
        /// The base target is the tilt scheme's current angle; subclasses replace it.
        /// </summary>
        protected virtual double GetDestinationAngle()
        {
            return TiltSchemeParameters.CurrentTiltAngle;
        }
    }

    public class TiltStageActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new MoveStageTask(null);
        }

        public override ITask BuildActivity(ITask task)
        {
            return new TiltStageActivity(TomoActivityData, task as IMoveStageTask, TomoActivityServices.StatusUpdateService, TomoActivityServices.HealthMonitorTomographyEvents, TomoActivityServices.ConfigHelper);
        }
    }
}
