/*
 * Calibrates image shifts in TEM mode: it passes InstrumentMode.Tem and the health-monitor
 * preparation events to CalibrateImageShiftsTaskBase, which runs the calibration. It also keeps
 * the execution events so that every image-shift reference the running task calculates is
 * forwarded to health monitoring. The base class calls the subscription hook from
 * CalibrateImageShiftStart, on each newly created task, before that task starts in the background.
 * Because of this order, no reference calculated by the task is missed.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
using System;
using Applications.SciencesAppsShared.GeneralTem.Common.Services;
using Applications.SciencesAppsShared.HealthMonitoring.Events;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using CalibrateImageShiftTask = Rendario.Applications.Common.Tasks.CalibrateImageShiftTask;

/// <summary>
/// Image shift calibration task that adds health-monitoring.
/// </summary>
public sealed class CalibrateImageShiftsTask : CalibrateImageShiftsTaskBase
{
    /// <summary>
    /// Exposes <see cref="IHealthMonitorExecutionEvents"/>
    /// </summary>
    public IHealthMonitorExecutionEvents HealthMonitorExecutionEvents { get; set; }

    /// <summary>
    /// Parameterizing Ctor.
    /// </summary>
    /// <param name="microscopeConfigRepository"></param>
    /// <param name="imageShiftsPresetService"></param>
    /// <param name="lockService"></param>
    /// <param name="statusUpdateService"></param>
    /// <param name="testImageService"></param>
    /// <param name="imageDataModelFactory"></param>
    /// <param name="acquireImageTaskFactory"></param>
    /// <param name="healthMonitorPreparationEvents"></param>
    /// <param name="healthMonitorExecutionEvents"></param>
    public CalibrateImageShiftsTask(IMicroscopeConfigRepository microscopeConfigRepository, IImageShiftsPresetService imageShiftsPresetService,
        IInstrumentLockService lockService, IStatusUpdateService statusUpdateService,
        IAcquireTestImageService testImageService, IImageDataModelFactory imageDataModelFactory,
        IAcquireImageTaskFactory acquireImageTaskFactory, IHealthMonitorPreparationEvents healthMonitorPreparationEvents,
        IHealthMonitorExecutionEvents healthMonitorExecutionEvents)
        : base(microscopeConfigRepository, imageShiftsPresetService, lockService, statusUpdateService, testImageService, imageDataModelFactory,
            Rendario.Applications.Common.Omp.Interface.InstrumentMode.Tem, acquireImageTaskFactory, healthMonitorPreparationEvents)
    {
        // The null check makes a missing event sink fail at construction. Otherwise it would
        // surface later, as a NullReferenceException inside the task's event callback.
        HealthMonitorExecutionEvents = healthMonitorExecutionEvents ?? throw new ArgumentNullException(nameof(healthMonitorExecutionEvents));
    }
    #region overrides

    /// <summary>
    /// The base is called first so that any subscriptions a base implementation makes are kept.
    /// Each call receives a fresh task, so the handler is attached once per calibration run.
    /// </summary>
    protected override void SubscribeImageShiftRefCalculated(CalibrateImageShiftTask task)
    {
        // The base implementation is empty, but calling it keeps the override correct if the base
        // ever attaches handlers.
        base.SubscribeImageShiftRefCalculated(task);
        task.ImageShiftRefCalculated += TaskOnImageShiftRefCalculated;
    }


    #endregion


    #region health-monitoring


    /// <summary>
    /// The event args are passed on unchanged, so health monitoring receives the same calibration
    /// data that the task produced.
    /// </summary>
    void TaskOnImageShiftRefCalculated(object sender, ImageShiftCalibrationEventArgs e) =>
        HealthMonitorExecutionEvents.RaiseImageShiftCalibrationCalculated(e);


    #endregion

}
}
