/*
 * Declares two dose rate measurements on a camera detector. One returns the measured value; the
 * other returns only a flag. Events are declared for a measured value and for whether a
 * measurement is in progress.
 */
using System;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    /// <summary>
    /// Measures the dose rate on a camera.
    /// </summary>
    public interface IDoseRateService
    {
        event EventHandler<MeasuredDoseRateValue> MeasuredDoseRateUpdated;

        event EventHandler<bool> MeasureDoseProgressStatusChanged;

        Task<bool> MeasureDoseRateAndNotify(ICameraDetector cameraDetector);

        Task<MeasuredDoseRateValue> MeasureDoseRateAsync(ICameraDetector cameraDetector);
    }
}
