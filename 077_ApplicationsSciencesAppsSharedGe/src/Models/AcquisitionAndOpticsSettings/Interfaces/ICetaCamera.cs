namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces
{
    /// <summary>
    /// Common properties and methods for Ceta camera model
    /// </summary>
    public interface ICetaCamera : ICamera
    {
        /// <summary>
        /// Gets value indicating whether the camera supports noise reduction
        /// </summary>
        bool NoiseReduction { get; }

        /// <summary>
        /// Handles the noise reduction change.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        void HandleNoiseReductionChange(bool value);

        /// <summary>
        /// Gets frames to be summed
        /// </summary>
        int FramesSummed { get; }

        /// <summary>
        /// Handles the frames summed change.
        /// </summary>
        /// <param name="value">The value.</param>
        void HandleFramesSummedChange(int value);

        /// <summary>
        /// Validates the frames summed.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="error">The error.</param>
        /// <returns>True if the value has changed.</returns>
        bool ValidateFramesSummed(int value, out string error);
    }
}
