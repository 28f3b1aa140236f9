using System;
using System.Collections.Generic;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Types.Services
{
    /// <summary>
    /// The optics of the current preset as the acquisition and optics settings screen edits them: their values, the
    /// choices the instrument offers, the optics link between presets, and reading them from and applying them to the
    /// microscope.
    /// </summary>
    public interface IOpticsSettingsService
    {
        /// <summary>
        /// Raised with the name of the changed property, or null when all of them may have changed.
        /// </summary>
        event EventHandler<string> OpticsSettingsChanged;

        /// <summary>
        /// Raised whenever the optics of a preset have been changed.
        /// </summary>
        event EventHandler OpticsModified;

        /// <summary>
        /// True while the optics are being applied to the microscope, false when that has ended.
        /// </summary>
        event EventHandler<bool> OpticsSettingsLock;

        ProbeMode CurrentProbeMode { get; }

        IList<ProbeMode> ProbeModeOptions { get; }

        int CurrentSpotSize { get; }

        IList<int> SpotSizeOptions { get; }

        double? CurrentMagnification { get; }

        IList<double> MagnificationOptions { get; }

        bool IsMagnificationAvailableBasedOnCurrentPreset { get; }

        double CurrentDefocus { get; }

        bool IsDefocusAllowed { get; }

        double CurrentIlluminatedArea { get; }

        bool IsIlluminatedAreaAvailable { get; }

        double CurrentIntensity { get; }

        bool IsIntensityAvailable { get; }

        bool IsEftemAvailable { get; }

        bool IsEnergySlitInserted { get; }

        double? EnergySlitWidth { get; }

        double? HtOffset { get; }

        double? EnergyShift { get; }

        bool IsEnergyShiftAvailable { get; }

        double PlasmonImagingExposureTimeFactor { get; }

        IList<double> AvailableC2Apertures { get; }

        double? CurrentC2Aperture { get; }

        bool CanEditC2Aperture { get; }

        bool IsC2ApertureAvailable { get; }

        IList<double> CameraLengths { get; }

        double? CurrentCameraLength { get; }

        bool IsCameraLengthAvailable { get; }

        double? GetCurrentMagnification(string presetName);

        void HandleProbeModeChange(ProbeMode value);

        void HandleSpotSizeChange(int value);

        void HandleMagnificationChange(double value);

        void HandleDefocusChange(double value);

        void HandleIlluminatedAreaChange(double value);

        void HandleIntensityChange(double value);

        void HandleInsertEnergySlitChange(bool value);

        void HandleEnergySlitWidthChange(double value);

        void HandleHtOffsetChange(double value);

        void HandleEnergyShiftChange(double value);

        void HandleC2ApertureChange(double value);

        void HandleCameraLengthChange(double value);

        bool IsPlasmonImaging(bool isBioQuantumCameraActive);

        void HandleIsPlasmonImagingChange(bool value, bool isBioQuantumCameraActive);

        void HandleAreSettingsLinkedChange(bool value);

        string GetLinkAnchorPresetDisplayName();

        string GetC2ApertureAnchorPresetDisplayName();

        IEnumerable<string> GetLinkedPresetDisplayNames();

        bool ValidateEnergySlitWidth(double value, out string error);

        bool ValidateHtOffset(double value, out string error);

        bool ValidateEnergyShift(double value, out string error);

        /// <summary>
        /// Reads the microscope's optics into the current preset.
        /// </summary>
        void GetOptics();

        /// <summary>
        /// Applies the current preset's optics to the microscope.
        /// </summary>
        void SetOptics();
    }
}
