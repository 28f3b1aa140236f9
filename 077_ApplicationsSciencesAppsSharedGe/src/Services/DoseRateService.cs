/*
 * Measures the electron dose rate on a camera detector and turns it into a MeasuredDoseRateValue,
 * reporting status, progress and errors along the way. MeasureDoseRateAsync holds the instrument
 * lock for the whole run. It reads optics, acquisition and camera-specific input from the
 * microscope configuration, and returns null when any of them is missing. Otherwise it runs a
 * MeasureCameraDoseRateTask on a worker thread, forwards the task's progress to the status
 * service, and combines the measured rate with a calibrated pixel size.
 * MeasureDoseProgressStatusChanged brackets the run with true and false, and
 * MeasureDoseRateAndNotify publishes the result through MeasuredDoseRateUpdated.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    public class DoseRateService : IDoseRateService
    {
        private static readonly LogMessage _log = new("GeneralTem.UserInterfaceWpf", typeof(DoseRateService));
        private readonly IMicroscopeConfigRepository _configRepository;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IInstrumentLockService _instrumentLockService;
        private readonly IMicroscopeService _microscopeService;
        private readonly ICalibrationService _calibrationService;
        private readonly ITaskExecutionService _taskExecutionServiceProxy;
        private readonly IAutomateColumnValvesService _automateColumnValvesService;

        /// <summary>
        /// Each of the seven dependencies goes through ThrowWhenNull with its parameter name before
        /// it is stored.
        /// </summary>
        public DoseRateService(
            IMicroscopeConfigRepository configRepository,
            IStatusUpdateService statusUpdateService,
            IInstrumentLockService instrumentLockService,
            IMicroscopeService microscopeService,
            ICalibrationService calibrationService,
            ITaskExecutionService taskExecutionServiceProxy,
            IAutomateColumnValvesService automateColumnValvesService)
        {
            _configRepository = configRepository.ThrowWhenNull(nameof(configRepository));
            _statusUpdateService = statusUpdateService.ThrowWhenNull(nameof(statusUpdateService));
            _instrumentLockService = instrumentLockService.ThrowWhenNull(nameof(instrumentLockService));
            _microscopeService = microscopeService.ThrowWhenNull(nameof(microscopeService));
            _calibrationService = calibrationService.ThrowWhenNull(nameof(calibrationService));
            _taskExecutionServiceProxy = taskExecutionServiceProxy.ThrowWhenNull(nameof(taskExecutionServiceProxy));
            _automateColumnValvesService = automateColumnValvesService.ThrowWhenNull(nameof(automateColumnValvesService));
        }

        /// <summary>
        /// Raised once per MeasureDoseRateAndNotify call, and it carries null when the measurement
        /// produced no value.
        /// </summary>
        public event EventHandler<MeasuredDoseRateValue> MeasuredDoseRateUpdated;

        /// <summary>
        /// Raised with true just before the worker task is awaited and with false in the finally
        /// block. The false is raised even on an early return, where true was never sent.
        /// </summary>
        public event EventHandler<bool> MeasureDoseProgressStatusChanged;

        /// <summary>
        /// The event fires whatever the outcome, so subscribers must handle a null value. The
        /// returned bool is true only when a value was produced.
        /// </summary>
        public async Task<bool> MeasureDoseRateAndNotify(ICameraDetector cameraDetector)
        {
            var measuredDoseRateValue = await MeasureDoseRateAsync(cameraDetector);
            MeasuredDoseRateUpdated?.Invoke(this, measuredDoseRateValue);

            return measuredDoseRateValue != null;
        }

        public async Task<MeasuredDoseRateValue> MeasureDoseRateAsync(ICameraDetector cameraDetector)
        {
            // Stays null on a configuration gap, a missing dose rate or a caught exception; only
            // the success path assigns it.
            MeasuredDoseRateValue measuredDoseRate = null;
            // The lock is taken before the try so that the finally block, which unlocks it, also
            // runs for the early returns below.
            object instrumentLock = _instrumentLockService.Lock(nameof(DoseRateService));
            try
            {
                _statusUpdateService.ReportStatus(Resources.DoseRateService_Starting_measure_dose_rate);
                // All three settings are read before any is checked, so each missing one logs its
                // own warning. Only the first failing check, in the order camera input,
                // acquisition, optics, reports an error.
                var optics = ReadOptics();
                var acquisition = ReadAcquisition();
                var cameraSpecificInput = ReadCameraSpecificInput();
                if (cameraSpecificInput == null)
                {
                    _statusUpdateService.ReportError("Cannot determine CameraDoseRate. No Direct Detection Camera Mode configured.");
                    return null;
                }

                if (acquisition == null)
                {
                    _statusUpdateService.ReportError("Cannot determine Acquisition Camera. PixelSize cannot be determined.");
                    return null;
                }

                if (optics == null)
                {
                    _statusUpdateService.ReportError("Cannot determine Optics. PixelSize cannot be determined.");
                    return null;
                }

                // Electron counting is enabled only when the configured camera input maps to
                // DirectDetectionCameraMode.CountingMode.
                var measureCameraDoseRateTask = new MeasureCameraDoseRateTask(_calibrationService, _microscopeService, _statusUpdateService, _automateColumnValvesService)
                {
                    Camera = cameraDetector,
                    ElectronCounting = cameraSpecificInput.ToDirectDetectionCameraMode() == DirectDetectionCameraMode.CountingMode
                };

                // Optics are applied and the task is executed on a thread-pool thread so the
                // caller is not blocked. The progress handler is attached only for the span of
                // Execute.
                var measureTask = Task.Run(() =>
                {
                    _taskExecutionServiceProxy.SetOptics(optics, 4.6);
                    measureCameraDoseRateTask.ProgressChanged += MeasureCameraDoseRateTask_ProgressChanged;
                    measureCameraDoseRateTask.Execute();
                    measureCameraDoseRateTask.ProgressChanged -= MeasureCameraDoseRateTask_ProgressChanged;
                });

                try
                {
                    MeasureDoseProgressStatusChanged?.Invoke(this, true);
                    await measureTask;

                    // A finished task may still leave DoseRateOnCamera empty. That case only logs
                    // a warning, and the method returns null.
                    if (measureCameraDoseRateTask.DoseRateOnCamera.HasValue)
                    {
                        // An empty pixel size does not stop the result: the value is still built
                        // with it, and only the warning below records that the dose rate may be
                        // inaccurate.
                        var pixelSize = FractionationHelpers.GetPixelSize(_calibrationService, optics, acquisition);
                        if (pixelSize.IsEmpty)
                        {
                            _log.Developer1.Warning($"{nameof(DoseRateService)} cannot accurately calculate dose rate. Due to missing CameraCalibration the PixelSize is Empty.");
                        }
                        else
                        {
                            _log.Developer1.Information($"{nameof(DoseRateService)} uses PixelSize \"{pixelSize}\".");
                        }

                        measuredDoseRate = new MeasuredDoseRateValue(cameraDetector.Name, measureCameraDoseRateTask.DoseRateOnCamera.Value, pixelSize);
                        _log.Developer1.Information($"{nameof(DoseRateService)} created a {nameof(MeasuredDoseRateValue)} for camera \"{measuredDoseRate.CameraName}\", with a dose rate of {measuredDoseRate.MeasuredDosePerPixelPerSecond} (e/pixel/s) and {measuredDoseRate.MeasuredDosePerAngstromSquarePerSecond} (e/Å^2/s)");
                    }
                    else
                    {
                        _log.Developer1.Warning($"{nameof(DoseRateService)} cannot calculate the {nameof(MeasuredDoseRateValue)}. {nameof(MeasureCameraDoseRateTask.DoseRateOnCamera)} has no value.");
                    }

                    // Reached after both the success branch and the no-value branch; an exception
                    // skips it.
                    _statusUpdateService.ReportStatus(Resources.DoseRateService_Measure_dose_rate_finished);
                }
                catch (AggregateException ex)
                {
                    // The message of each inner exception is reported and marked handled, so
                    // nothing escapes and the result stays null.
                    ex.Handle(
                        x =>
                        {
                            _statusUpdateService.ReportError(x.Message);
                            return true;
                        });
                }
                catch (Exception ex)
                {
                    // Any other failure, including the exception that await rethrows from a
                    // faulted task, is reported as an error instead of propagating.
                    _statusUpdateService.ReportError(ex.Message);
                }
            }
            finally
            {
                if (instrumentLock != null)
                {
                    // Unlock receives the handle by reference, which lets the lock service reset
                    // the caller's variable.
                    _instrumentLockService.Unlock(ref instrumentLock);
                }

                // Progress is cleared on every exit path so the progress display does not stay at
                // a partial value.
                _statusUpdateService.ClearProgress();
                MeasureDoseProgressStatusChanged?.Invoke(this, false);
            }

            return measuredDoseRate;
        }

        /// <summary>
        /// Logs the counting and super-resolution settings it finds, or a warning when the setting
        /// is absent. It returns whatever the repository gave, including null.
        /// </summary>
        private Dictionary<string, object> ReadCameraSpecificInput()
        {
            Dictionary<string, object> cameraSpecificInput =
                _configRepository.GetMicroscopeSetting<Dictionary<string, object>>(MicroscopeConfigPropertyKeys.CameraSpecificInputObject);

            if (cameraSpecificInput == null)
            {
                _log.Developer1.Warning("DoseRateValue will not be determined. MicroscopeConfig returned NullReference for CameraSpecificInput. Unable to use CameraSpecificInput Dictionary.");
            }
            else
            {
                _log.Developer1.Information($"{nameof(DoseRateService)} CameraSpecificInput has {nameof(CameraSpecificInputHelpers.IsElectronCountingEnabled)} {cameraSpecificInput.IsElectronCountingEnabled()}, {nameof(CameraSpecificInputHelpers.ContainsSuperResolutionFactorSetting)} {cameraSpecificInput.ContainsSuperResolutionFactorSetting()}, {nameof(CameraSpecificInputHelpers.GetSuperResolutionFactorSetting)} {cameraSpecificInput.GetSuperResolutionFactorSetting()}.");
            }

            return cameraSpecificInput;
        }

        /// <summary>
        /// Returns null unchanged after logging a warning, and leaves the error report to
        /// MeasureDoseRateAsync.
        /// </summary>
        private Optics ReadOptics()
        {
            Optics optics = _configRepository.GetMicroscopeSetting<Optics>(MicroscopeConfigPropertyKeys.OpticsObject);

            if (optics == null)
            {
                _log.Developer1.Warning("DoseRateValue will not be determined. MicroscopeConfig returned NullReference for Optics. Unable to use Optics.");
            }

            return optics;
        }

        private Acquisition ReadAcquisition()
        {
            Acquisition acquisition = _configRepository.GetMicroscopeSetting<Acquisition>(MicroscopeConfigPropertyKeys.Acquisition);

            if (acquisition == null)
            {
                _log.Developer1.Warning($"DoseRateValue will not be determined. MicroscopeConfig returned NullReference for {nameof(MicroscopeConfigPropertyKeys.Acquisition)}. Unable to use {nameof(MicroscopeConfigPropertyKeys.Acquisition)}.");
            }
            else
            {
                // Acquisition may exist without a camera object; in that case the log says so
                // instead of reading the Name of a null Camera.
                _log.Developer1.Information($"{nameof(MicroscopeConfigPropertyKeys.Acquisition)} CameraName is {(acquisition.Camera == null ? "(Acquisition has no camera object)" : $"\"{acquisition.Camera.Name}\"")}.");
            }

            return acquisition;
        }

        /// <summary>
        /// Forwards the task's progress value unchanged to the status service. It runs on the
        /// worker thread that executes the task.
        /// </summary>
        private void MeasureCameraDoseRateTask_ProgressChanged(object sender, Rendario.EventArgs<double> e)
        {
            _statusUpdateService.ReportProgress(true, e.Data);
        }
    }
}
