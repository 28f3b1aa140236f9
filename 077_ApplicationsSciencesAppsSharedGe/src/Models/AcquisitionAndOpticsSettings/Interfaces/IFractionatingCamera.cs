namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces
{
    using System.Collections.Generic;
    using Applications.SciencesAppsShared.Types.Enums;

    /// <summary>
    /// Common properties and methods for Fractionating camera model
    /// </summary>
    public interface IFractionatingCamera : ICamera
    {
        /// <summary>
        /// Gets the available modes.
        /// </summary>
        IReadOnlyCollection<DirectDetectionCameraMode> AvailableModes { get; }

        /// <summary>
        /// Gets the Fractionating mode
        /// </summary>
        DirectDetectionCameraMode Mode { get; }

        /// <summary>
        /// Gets the fractions type which is a bit mask of ALN, DOS, RAW_TIF
        /// </summary>
        FractionsEnum FractionsType { get; }

        /// <summary>
        /// Gets the number of fractions
        /// </summary>
        int? NumberOfFractions { get; }

        /// <summary>
        /// Gets the number of frames
        /// </summary>
        int? NumberOfFrames { get; }

        /// <summary>
        /// Gets a value indicating whether fractions are allowed for the current settings
        /// </summary>
        bool FractionsAllowed { get; }

        /// <summary>
        /// Gets a value indicating whether the fractionating camera supports LinearMode
        /// </summary>
        bool CameraSupportsLinearMode { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the camera compression is enabled
        /// </summary>
        bool EnableCompression { get; set; }

        /// <summary>
        /// Gets a value indicating whether the camera supports Compression
        /// </summary>
        bool SupportsCompression { get; }

        /// <summary>
        /// Gets DriftCorrection
        /// </summary>
        bool DriftCorrection { get; }

        /// <summary>
        /// Handles the mode change.
        /// </summary>
        /// <param name="newMode">The new mode.</param>
        void HandleModeChange(DirectDetectionCameraMode newMode);

        /// <summary>
        /// Handles the number of fractions change.
        /// </summary>
        /// <param name="newNumberOfFractions">The new number of fractions.</param>
        void HandleNumberOfFractionsChange(int newNumberOfFractions);

        /// <summary>
        /// Determines whether we can acquire fractions.
        /// </summary>
        bool CanAcquireFractions();
    }
}
