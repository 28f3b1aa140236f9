namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces
{
    using System;
    using System.Collections.Generic;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Omp.Interface.Types;

    /// <summary>
    /// Common properties and methods for Generic Camera model
    /// </summary>
    public interface ICamera
    {
        /// <summary>
        /// Raised when camera setting value revised.
        /// </summary>
        event EventHandler<string> CameraSettingValueRevised;

        /// <summary>
        /// Raised when camera model loaded.
        /// </summary>
        event EventHandler CameraModelLoaded;

        /// <summary>
        /// Gets the camera detector
        /// </summary>
        ICameraDetector CameraDetector { get; }

        /// <summary>
        /// Gets the camera name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the camera commercial name
        /// </summary>
        string CommercialName { get; }

        /// <summary>
        /// Gets whether camera support fractionation or not
        /// </summary>
        bool SupportFractionation { get; }

        /// <summary>
        /// Gets possible camera binning settings
        /// </summary>
        /// <value>
        /// The binning options.
        /// </value>
        int[] BinningOptions { get; }

        /// <summary>
        /// Gets the current binning
        /// </summary>
        int Binning { get; }

        /// <summary>
        /// Gets the readout options.
        /// </summary>
        CameraReadoutArea[] ReadoutOptions { get; }

        /// <summary>
        /// Gets the current readout
        /// </summary>
        CameraReadoutArea? Readout { get; }

        /// <summary>
        /// Gets exposure time options
        /// </summary>
        IReadOnlyCollection<double> ExpTimeValueList { get; }

        /// <summary>
        /// Gets the current exposure time
        /// </summary>
        double ExposureTime { get; }

        /// <summary>
        /// Call when camera properties panel is shown
        /// </summary>
        void HandleSelected();

        /// <summary>
        /// Handles the binning change.
        /// </summary>
        /// <param name="newBinning">The new binning.</param>
        void HandleBinningChange(int newBinning);

        /// <summary>
        /// Handles the readout change.
        /// </summary>
        /// <param name="newReadout">The new readout.</param>
        void HandleReadoutChange(CameraReadoutArea newReadout);

        /// <summary>
        /// Handles the exposure change.
        /// </summary>
        /// <param name="newExposure">The new exposure.</param>
        void HandleExposureChange(double newExposure);

        /// <summary>
        /// Validates the exposure time.
        /// </summary>
        /// <param name="exposureTime">The exposure time.</param>
        /// <returns>True if the value has changed.</returns>
        bool ValidateExposureTime(double exposureTime);
    }
}
