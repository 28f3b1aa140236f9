/*
 * Tilts the stage's A axis continuously from the first to the last angle of the current
 * tilt-scheme branch, jogging at a speed set by the tilt step and the Proc preset's exposure time.
 * While jogging it polls the position about every 50 ms, records each position in a spline and
 * reports progress until the end angle is reached or passed. Events announce start, stop and
 * failure, and the acquisition activity reads the spline to place each frame in angle. Jogging is
 * stopped in finally whatever the outcome.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.LinearSpline;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.ContinuousActivities
{
    public class ContinuousTiltActivity : ControllableTask, IContinuousTiltEventProducer
    {
        private readonly ITomoActivityData _activityData;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IPresetModeManager _presetModeManager;
        private readonly IMicroscopeConfigRepository _microscopeSettings;
        private readonly IStage _ompStage;
        /// <summary>
        /// Filled with every measured position during the tilt and exposed through
        /// StagePositionSpline, so consumers can average positions over a frame's time window.
        /// </summary>
        private readonly TimeStagePositionValueSpline _stagePositionSpline;
        private readonly TimeSpan _joggingPollingInterval = TimeSpan.FromMilliseconds(50);

        public ContinuousTiltActivity(ITomoActivityData tomoActivityData,
                                      IMicroscopeConfigRepository microscopeSettings,
                                      IStatusUpdateService statusUpdateService,
                                      IPresetModeManager presetModeManager)
        {
            _activityData = tomoActivityData;
            _microscopeSettings = microscopeSettings;
            _statusUpdateService = statusUpdateService;
            _presetModeManager = presetModeManager;
            _ompStage = OmpFactory.Instrument.Column.Stage;
            _stagePositionSpline = new TimeStagePositionValueSpline();
        }

        public event EventHandler TiltingStarted;

        public event EventHandler TiltingStopped;

        public event EventHandler TiltingFailed;

        public ITimeValueSpline<StagePosition> StagePositionSpline => _stagePositionSpline;

        private double Increment => _activityData.TiltSchemeParameters.TiltStepInRadians;

        private ExecutionStep CurrentStep => _activityData.TiltSchemeParameters.CurrentExecutionStep;

        public override bool IsPausable => false;

        protected override void OnExecute()
        {
            // Scheme angles are converted with ToRadians so they compare directly with the
            // measured A position, which is converted back with ToDegrees elsewhere for display.
            double startAngle = _activityData.TiltSchemeParameters.TiltSchemeAngles[CurrentStep.Branch].First().ToRadians();
            double endAngle = _activityData.TiltSchemeParameters.TiltSchemeAngles[CurrentStep.Branch].Last().ToRadians();

            string presetName = _presetModeManager.GetPresetName(CommonPresetEnum.Proc);
            double exposureTime = _microscopeSettings.GetSettingsForPreset(presetName).Acquisition.Camera.ExposureTime;
            // The stage moves one tilt step per exposure time. For example, a step of 0.02 with an
            // exposure time of 0.5 gives a speed of 0.04, which is negated below when the end
            // angle is smaller than the start.
            double joggingSpeed = Increment / exposureTime;

            bool goingDown = startAngle > endAngle;
            if (goingDown)
            {
                joggingSpeed = -joggingSpeed;
            }

            bool finished = false;
            try
            {
                _ompStage.StartJogging(StageAxisMask.SA_A, joggingSpeed);
                _statusUpdateService.ReportStatus("Continuous tilt started.");
                TiltingStarted?.Invoke(this, EventArgs.Empty);
                // Starting at -1 ensures that the first computed percentage of 0 or more differs
                // and is reported.
                int currentLimitedProgressPercentage = -1;

                while (!finished)
                {
                    long stepStationaryStartTimestamp = Stopwatch.GetTimestamp();

                    // Each poll calls CheckExecutionStatus first. If a TaskStoppedException ends
                    // the loop, the catch filter lets it pass without raising TiltingFailed, while
                    // finally still stops jogging.
                    CheckExecutionStatus();
                    StagePosition currentPosition = _ompStage.MeasurePosition();
                    _stagePositionSpline.AddValue(currentPosition);

                    // The loop finishes once the measured angle reaches or passes the end angle in
                    // the direction of travel, so overshoot still ends it; the last position is
                    // recorded before this check.
                    finished = goingDown && currentPosition.A <= endAngle || !goingDown && currentPosition.A >= endAngle;

                    // Truncated percentage of the way from start to end. For example, start 1.0,
                    // end -1.0 and A 0.5 give 100 × (-0.5)/(-2.0) = 25. Values above 100 after an
                    // overshoot are not reported.
                    int limitedProgressPercentage = (int)(100.0 * (currentPosition.A - startAngle) / (endAngle - startAngle));
                    if (limitedProgressPercentage != currentLimitedProgressPercentage
                        && limitedProgressPercentage <= 100)
                    {
                        _statusUpdateService.ReportProgress(limitedProgressPercentage);
                    }

                    TimeSpan stepStationaryDuration =
                        TimeSpan.FromTicks(Stopwatch.GetTimestamp() - stepStationaryStartTimestamp);

                    currentLimitedProgressPercentage = limitedProgressPercentage;

                    // Sleeps only for what remains of the 50 ms interval after this iteration's
                    // work, as measured from Stopwatch timestamps. An iteration that took longer
                    // starts the next poll at once.
                    if (stepStationaryDuration < _joggingPollingInterval)
                    {
                        Thread.Sleep(_joggingPollingInterval - stepStationaryDuration);
                    }
                }
            } catch (Exception e) when (!(e is TaskStoppedException))
            {
                // Failures other than a stop raise TiltingFailed before rethrowing; TiltingStopped
                // still follows in finally.
                TiltingFailed?.Invoke(this, EventArgs.Empty);
                throw;
            } finally
            {
                // Runs on success, stop and failure alike, so StopJogging is called and
                // TiltingStopped is raised in every outcome, after TiltingFailed when one
                // occurred.
                _ompStage.StopJogging(StageAxisMask.SA_A);
                _statusUpdateService.ReportStatus("Continuous tilt stopped.");
                TiltingStopped?.Invoke(this, EventArgs.Empty);

                WaitUntilStageStoppedMoving();

                _statusUpdateService.ClearProgress();
            }
        }

        private void WaitUntilStageStoppedMoving()
        {
            // Polls the stage state every 50 ms on a pool thread. Wait(1000) returns after at most
            // one second whether or not SS_READY was seen, and the polling loop is not cancelled.
            Task waitingForStopTask = Task.Run(() =>
                {
                    while (_ompStage.State != StageState.SS_READY)
                    {
                        Thread.Sleep(50);
                    }
                });
            waitingForStopTask.Wait(1000);
        }
    }
}
