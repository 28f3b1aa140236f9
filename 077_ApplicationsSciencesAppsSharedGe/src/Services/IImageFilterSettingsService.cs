/*
 * Declares the image filter options as read-only values. Each option is changed only through its
 * own Handle method, so the implementation decides how a change is stored. The four wave length
 * and sigma values also have a Validate method, which returns false and puts a message in error
 * when a value is refused.
 */
using System.Collections.Generic;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    /// <summary>
    /// The image filter options of the current settings, read from and written to the configuration.
    /// </summary>
    public interface IImageFilterSettingsService
    {
        double LongestWaveLength { get; }

        double LongestWaveSigma { get; }

        double ShortestWaveLength { get; }

        double ShortestWaveSigma { get; }

        bool HanningWindow { get; }

        bool MedianFilter { get; }

        ImageFiltersSettings.TaperWidth Tapering { get; }

        /// <summary>
        /// The taper widths offered as choices for Tapering.
        /// </summary>
        IList<ImageFiltersSettings.TaperWidth> TaperingItems { get; }

        bool SuppressZero { get; }

        void HandleLongestWaveLengthChange(double value);

        /// <summary>
        /// The propertyName argument names the property being checked, and the bool result says
        /// whether the value is accepted.
        /// </summary>
        bool ValidateLongestWaveLength(string propertyName, double value, out string error);

        void HandleLongestWaveSigmaChange(double value);

        bool ValidateLongestWaveSigma(string propertyName, double value, out string error);

        void HandleShortestWaveLengthChange(double value);

        bool ValidateShortestWaveLength(string propertyName, double value, out string error);

        void HandleShortestWaveSigmaChange(double value);

        bool ValidateShortestWaveSigma(string propertyName, double value, out string error);

        void HandleHanningWindowChange(bool value);

        void HandleMedianFilterChange(bool value);

        void HandleTaperingChange(ImageFiltersSettings.TaperWidth value);

        void HandleSuppressZeroChange(bool value);
    }
}
