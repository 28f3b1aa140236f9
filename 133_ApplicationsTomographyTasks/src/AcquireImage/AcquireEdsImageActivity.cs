/*
 * Runs one EDS acquisition through the Velox EDS service and blocks the task thread until the
 * service reports completion or abort, or until a watchdog timer gives up on it. AcquireImage
 * starts the acquisition and waits on a shared reset event. The completed, aborted and timer
 * handlers record the outcome in _acquisitionException and set that event. OnExecute rethrows a
 * recorded failure, and FinalizeTask detaches every handler on all exit paths. Progress updates
 * push the watchdog back, and Stop lengthens its interval before asking the service to abort.
 */
using System;
using System.Threading;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.BusinessLogic.Utilities;
using Applications.SciencesAppsShared.VeloxEdsControl;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using System.Timers;

namespace Applications.Tomography.Tasks.AcquireImage
{
    public class AcquireEdsImageActivity : ControllableTask, IActivityOverArea
    {
        private const int VeloxDropCheckTime = 60 * 1000; // 60 seconds (1 minute)
        /// <summary>
        /// Used once progress reaches 1.0 and after Stop, giving the service time to finish or
        /// abort.
        /// </summary>
        private const int VeloxFinalizationDropCheckTime = 20 * 60 * 1000; // 20 minutes
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(AcquireEdsImageActivity));
        private readonly ITomoActivityData _activityData;
        /// <summary>
        /// Watchdog timer whose Elapsed event arrives on a thread-pool thread, not on the thread
        /// blocked in AcquireImage.
        /// </summary>
        private readonly System.Timers.Timer _edsDropTimer = new();
        private readonly IStatusUpdateService _statusUpdateService;
        /// <summary>
        /// Starts unsignaled; whichever handler calls Set first releases the wait in AcquireImage.
        /// </summary>
        private readonly ManualResetEventSlim _resetEvent;
        /// <summary>
        /// Null after completion, and a failure after an abort or a watchdog timeout.
        /// </summary>
        private TaskFailedException _acquisitionException;
        private readonly IVeloxEdsService _veloxEdsService;

        /// <summary>
        /// Selects the area whose position name and main image are sent to the service.
        /// </summary>
        public int AreaIndex { get; set; }

        public AcquireEdsImageActivity(ITomoActivityData activityData, IVeloxEdsService veloxEdsService, IStatusUpdateService statusUpdateService)
        {
            _activityData = activityData;
            _veloxEdsService = veloxEdsService;
            _statusUpdateService = statusUpdateService;
            _resetEvent = new ManualResetEventSlim(false);
        }

        protected override void OnExecute()
        {
            try
            {
                CheckExecutionStatus();
                // Handlers are attached before Start, so events raised as soon as acquisition
                // begins are not missed.
                PrepareTask();
                _statusUpdateService.ReportMessage(Resources.AcquireEdsImageActivity_EdsAcquisitionStarted);
                AcquireImage();
                CheckExecutionStatus();
                if (_acquisitionException != null)
                {
                    _log.Developer2.Error(_acquisitionException.ToString());
                    throw _acquisitionException;
                }
                _statusUpdateService.ReportMessage(Resources.AcquireEdsImageActivity_EdsAcquisitionFinished);
            }
            finally
            {
                // Runs on failure too, so handlers are detached and progress is cleared on every
                // exit path.
                FinalizeTask();
                CheckExecutionStatus();
            }
        }

        private void PrepareTask()
        {
            _veloxEdsService.Connect();
            _veloxEdsService.AcquisitionCompleted += VeloxEdsServiceOnAcquisitionCompleted;
            _veloxEdsService.AcquisitionAborted += VeloxEdsServiceOnAcquisitionAborted;
            _veloxEdsService.AcquisitionProgressUpdated += VeloxEdsServiceOnAcquisitionProgressUpdated;
            _edsDropTimer.Elapsed += EdsDropped;
        }

        private void AcquireImage()
        {
            var quantificationMode = GetQuantificationMode(_activityData.EdsParameters);
            _veloxEdsService.Start(quantificationMode, _activityData.OutputParameters.GetFileDirectory(), _activityData.LastTiltData.GetFullPositionName(AreaIndex),
                _activityData.LastTiltData.GetMainImage(AreaIndex).CustomData.GetTiltAxisAngleImodConvention(), OmpFactory.Instrument.Column.Optics.Projection.ImageBeamShift,
                OmpFactory.Instrument.Column.Optics.Illumination.BeamShift);
            RefreshEdsDropTimer(false);
            _edsDropTimer.Start();
            // There is no timeout here; the watchdog timer supplies one by setting the event.
            _resetEvent.Wait();
        }

        private void FinalizeTask()
        {
            _veloxEdsService.AcquisitionCompleted -= VeloxEdsServiceOnAcquisitionCompleted;
            _veloxEdsService.AcquisitionAborted -= VeloxEdsServiceOnAcquisitionAborted;
            _veloxEdsService.AcquisitionProgressUpdated -= VeloxEdsServiceOnAcquisitionProgressUpdated;
            _edsDropTimer.Elapsed -= EdsDropped;
            _statusUpdateService.ClearProgress();
        }

        private void VeloxEdsServiceOnAcquisitionProgressUpdated(object sender, AcquisitionProgressUpdatedEventArgs e)
        {
            // Setting Interval on a running System.Timers.Timer restarts its count, so each update
            // postpones the watchdog. Once RangeComparer reports the fraction equal to 1.0, the
            // 20-minute interval applies.
            RefreshEdsDropTimer(Rendario.RangeComparer.Compare(e.ProgressFraction, 1.0, 3, out _) == 0);
            // For example, a fraction of 1.02 gives 102, which is reported as 100.
            var progressPercentage = Math.Min(100.0, e.ProgressFraction * 100);
            _statusUpdateService.ReportProgress(progressPercentage);
        }

        /// <summary>
        /// Elapsed means no progress, completion or abort arrived within the interval. A cleanup
        /// failure is only logged, so the task failure is still recorded and the waiting thread is
        /// still woken.
        /// </summary>
        private void EdsDropped(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                _veloxEdsService.CleanUpAfterError();
            }
            catch(Exception e)
            {
                _log.Developer2.Error(nameof(AcquireEdsImageActivity), $"Failed aborting EDS acquisition. Exception: {e}.");
            }
            _acquisitionException = new TaskFailedException(Resources.AcquireEdsImageActivity_EdsNotResponded);
            _resetEvent.Set();
        }

        private void RefreshEdsDropTimer(bool isFinalization)
        {
            _edsDropTimer.Interval = isFinalization ? VeloxFinalizationDropCheckTime : VeloxDropCheckTime;
        }

        private void VeloxEdsServiceOnAcquisitionAborted(object sender, AcquisitionAbortedEventArgs e)
        {
            _acquisitionException = new TaskFailedException(e.Reason);
            _resetEvent.Set();
        }

        private void VeloxEdsServiceOnAcquisitionCompleted(object sender, AcquisitionCompletedEventArgs e)
        {
            _acquisitionException = null;
            _resetEvent.Set();
        }

        public override void Stop()
        {
            base.Stop();
            // The interval is lengthened first so the watchdog waits for the abort to be reported,
            // instead of firing after the 60-second interval.
            RefreshEdsDropTimer(true);
            _veloxEdsService.Abort();
        }

        /// <summary>
        /// Starts from NoQuantification and ORs in one flag per enabled option; for example,
        /// integrated and weight-percent enabled give IntegratedQuantification |
        /// WeightPercentQuantification.
        /// </summary>
        private static QuantificationMode GetQuantificationMode(IEdsParameters edsParameters)
        {
            var quantificationMode = QuantificationMode.NoQuantification;
            if (edsParameters.IntegratedQuantification)
            {
                quantificationMode |= QuantificationMode.IntegratedQuantification;
            }
            if (edsParameters.AtomicPercentQuantification)
            {
                quantificationMode |= QuantificationMode.AtomicPercentQuantification;
            }
            if (edsParameters.DeconvolutedQuantification)
            {
                quantificationMode |= QuantificationMode.DeconvolutionQuantification;
            }
            if (edsParameters.WeightPercentQuantification)
            {
                quantificationMode |= QuantificationMode.WeightPercentQuantification;
            }
            return quantificationMode;
        }
    }
}
