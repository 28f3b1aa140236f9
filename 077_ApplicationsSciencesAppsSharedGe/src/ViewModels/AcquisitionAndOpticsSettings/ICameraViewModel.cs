/*
 * Declares the view model of a camera model: its names, its binning choices and the selected
 * binning, its exposure time and its direct detection mode, with Reload. T is covariant, so a view
 * model of an interface derived from ICamera, such as IDefaultCamera, can be used where one of
 * ICamera is expected.
 */
using System.Collections.Generic;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Types.Enums;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    /// <summary>
    /// The view model of a camera model, named after its camera.
    /// </summary>
    public interface ICameraViewModel<out T> : IPopupButtonViewModel where T : ICamera
    {
        string CameraName { get; }

        string CameraCommercialName { get; }

        T CameraModel { get; }

        IReadOnlyCollection<int> BinningOptions { get; }

        int SelectedBinning { get; set; }

        double ExposureTime { get; set; }

        DirectDetectionCameraMode SelectedCameraMode { get; }

        void Reload();
    }
}
