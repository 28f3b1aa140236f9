using System.Collections.Generic;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// The application's view of the microscope: its optics and detectors.
    /// </summary>
    public interface IMicroscopeService
    {
        Optics GetCurrentTemOptics();

        /// <summary>
        /// Reads the current TEM optics into the given object.
        /// </summary>
        void GetCurrentTemOptics(Optics optics);

        /// <summary>
        /// Gives the name under which the detector is sold, for the user to recognise it.
        /// </summary>
        string GetDetectorCommercialName(string detectorName);

        Optics GetCurrentStemOptics();

        /// <summary>
        /// Reads the current STEM optics into the given object.
        /// </summary>
        void GetCurrentStemOptics(Optics optics);

        bool IsEftemOn();

        bool IsBioQuantumPresent();

        bool IsPhasePlateAvailable();

        /// <summary>
        /// The version of the TEM server that the instrument runs.
        /// </summary>
        System.Version GetTemServerVersion();

        bool IsPhasePlateInserted();

        bool IsAutoloaderXAvailable();

        /// <summary>
        /// Hands the offloading handler to the instrument's detectors, which report their offloads to it.
        /// </summary>
        void RegisterOffloadingHandler(IOffloadingHandler offloadingHandler);

        bool IsThermionicGun();

        bool HasCFEG();

        bool IsAutomaticAvoidVibrationEnabled();

        void SetAutomaticAvoidVibration(bool enabled);

        bool AreColumnValvesClosed();

        void OpenColumnValves();

        void CloseColumnValves();

        /// <summary>
        /// The beam current, or null when it cannot be measured.
        /// </summary>
        double? GetBeamCurrent();

        /// <summary>
        /// The width of the stage range that the stage can reach in full.
        /// </summary>
        double GetFullReachableStageRange();

        bool CanAcquireGainReference(string cameraName);

        /// <summary>
        /// The names of the cameras and detectors that the instrument holds for the given optical mode
        /// (any mode when null) and magnification series.
        /// </summary>
        IEnumerable<string> GetAvailableCameraDetectorNames(OpticalMode? opticalMode, MagnificationSeries series);

        /// <summary>
        /// The named camera with its default acquisition parameters.
        /// </summary>
        ICameraSetting GetCameraSetting(string cameraName);

        /// <summary>
        /// The cameras that hold calibrations for the optical mode and magnification series.
        /// </summary>
        IEnumerable<string> GetCalibratedCameraDetectorNames(OpticalMode opticalMode, MagnificationSeries series);

        string GetRootStoragePath();

        IApertureMechanism GetApertureMechanism(ApertureMechanismId id);

        IAperture GetLargestCircularAperture(ApertureMechanismId id);
    }
}
