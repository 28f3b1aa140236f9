/*
 * Exposes image filter settings as properties: high-pass and low-pass radius and sigma, Hanning
 * window, median filter, tapering width and zero-peak suppression. Each property reads straight
 * from the injected config repository on every get and keeps no cached copy. Each Handle...Change
 * method writes one value back as given, without checking it, under the same key its property
 * reads. Checking is done separately by the Validate methods, which return true with an empty
 * error or false with a message built from the caller's property name. The two wavelength checks
 * read the other wavelength from the repository, so their result depends on what has already been
 * stored.
 */
using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.Types;
using Rendario.Applications.Common.Services;
using MicroscopeConfig = Applications.SciencesAppsShared.Types.MicroscopeConfig;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    public class ImageFilterSettingsService :
        IImageFilterSettingsService
    {
        /// <summary>
        /// Fixed tapering choices in ascending order. TaperingItems hands out this same list
        /// instance on every call.
        /// </summary>
        private readonly List<ImageFiltersSettings.TaperWidth> taperingItems =
            new List<ImageFiltersSettings.TaperWidth>
            {
                ImageFiltersSettings.TaperWidth.Zero,
                ImageFiltersSettings.TaperWidth.Five,
                ImageFiltersSettings.TaperWidth.Ten,
                ImageFiltersSettings.TaperWidth.Fifteen,
                ImageFiltersSettings.TaperWidth.Twenty,
                ImageFiltersSettings.TaperWidth.TwentyFive
            };

        /// <summary>
        /// Throws ArgumentNullException when no repository is given, so every other member can use
        /// it without a null check.
        /// </summary>
        public ImageFilterSettingsService(
            [NotNull] IImageFiltersConfigRepository imageFiltersConfigRepository)
        {
            ImageFiltersConfigRepository = imageFiltersConfigRepository
                                           ?? throw new
                                               ArgumentNullException(
                                                   nameof(imageFiltersConfigRepository));
        }

        private IImageFiltersConfigRepository ImageFiltersConfigRepository { get; }

        /// <summary>
        /// Read from the high-pass filter radius key, which HandleLongestWaveLengthChange writes
        /// and the shortest-wavelength check compares against.
        /// </summary>
        public double LongestWaveLength
        {
            get
            {
                return ImageFiltersConfigRepository
                    .GetMicroscopeSetting<double>(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsHighPassFilterRadius);
            }
        }

        public double LongestWaveSigma
        {
            get
            {
                return ImageFiltersConfigRepository
                    .GetMicroscopeSetting<double>(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsHighPassFilterSigma);
            }
        }

        /// <summary>
        /// Read from the low-pass filter radius key, the value the longest-wavelength check
        /// compares against.
        /// </summary>
        public double ShortestWaveLength
        {
            get
            {
                return ImageFiltersConfigRepository
                    .GetMicroscopeSetting<double>(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsLowPassFilterRadius);
            }
        }

        public double ShortestWaveSigma
        {
            get
            {
                return ImageFiltersConfigRepository
                    .GetMicroscopeSetting<double>(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsLowPassFilterSigma);
            }
        }

        public bool HanningWindow
        {
            get
            {
                return ImageFiltersConfigRepository
                    .GetMicroscopeSetting<bool>(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsAddHanningWindow);
            }
        }

        public bool MedianFilter
        {
            get
            {
                return ImageFiltersConfigRepository
                    .GetMicroscopeSetting<bool>(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsAddMedianFilter);
            }
        }

        /// <summary>
        /// The repository is asked for the TaperWidth enum type itself rather than a number,
        /// matching what HandleTaperingChange stores.
        /// </summary>
        public ImageFiltersSettings.TaperWidth Tapering
        {
            get
            {
                return ImageFiltersConfigRepository
                    .GetMicroscopeSetting<ImageFiltersSettings.TaperWidth>(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsTapering);
            }
        }

        public IList<ImageFiltersSettings.TaperWidth> TaperingItems => taperingItems;

        public bool SuppressZero
        {
            get
            {
                return ImageFiltersConfigRepository
                    .GetMicroscopeSetting<bool>(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsSuppressPeakAtZero);
            }
        }

        public void HandleLongestWaveLengthChange(double value)
        {
            ImageFiltersConfigRepository
                .SetMicroscopeSetting(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsHighPassFilterRadius, value);
        }

        /// <summary>
        /// Only checks the value and stores nothing. The result depends on the shortest wavelength
        /// stored at the time of the call.
        /// </summary>
        public bool ValidateLongestWaveLength(string propertyName, double value, out string error)
        {
            return ValidateAndReportLongestWaveLength(propertyName, value, out error);
        }

        public void HandleLongestWaveSigmaChange(double value)
        {
            ImageFiltersConfigRepository
                .SetMicroscopeSetting(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsHighPassFilterSigma, value);
        }

        /// <summary>
        /// A sigma only has to be non-negative. Both sigmas share this one check and have no rule
        /// linking them to each other.
        /// </summary>
        public bool ValidateLongestWaveSigma(string propertyName, double value, out string error)
        {
            return ValidateAndReportWaveSigma(propertyName, value, out error);
        }

        public void HandleShortestWaveLengthChange(double value)
        {
            ImageFiltersConfigRepository
                .SetMicroscopeSetting(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsLowPassFilterRadius, value);
        }

        public bool ValidateShortestWaveLength(string propertyName, double value, out string error)
        {
            return ValidateAndReportShortestWaveLength(propertyName, value, out error);
        }

        public void HandleShortestWaveSigmaChange(double value)
        {
            ImageFiltersConfigRepository
                .SetMicroscopeSetting(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsLowPassFilterSigma, value);
        }

        public bool ValidateShortestWaveSigma(string propertyName, double value, out string error)
        {
            return ValidateAndReportWaveSigma(propertyName, value, out error);
        }

        public void HandleHanningWindowChange(bool value)
        {
            ImageFiltersConfigRepository
                .SetMicroscopeSetting(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsAddHanningWindow, value);
        }

        public void HandleMedianFilterChange(bool value)
        {
            ImageFiltersConfigRepository
                .SetMicroscopeSetting(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsAddMedianFilter, value);
        }

        public void HandleTaperingChange(ImageFiltersSettings.TaperWidth value)
        {
            ImageFiltersConfigRepository
                .SetMicroscopeSetting(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsTapering, value);
        }

        public void HandleSuppressZeroChange(bool value)
        {
            ImageFiltersConfigRepository
                .SetMicroscopeSetting(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsSuppressPeakAtZero, value);
        }

        /// <summary>
        /// Accepts values from 0 up to, but not including, the stored longest wavelength. With that
        /// stored at 10, a value of 9.5 passes and 10 fails. If the stored longest is 0 or less,
        /// every value fails.
        /// </summary>
        private bool ValidateAndReportShortestWaveLength(string propertyName, double value, out string error)
        {
            var longestWaveLength = ImageFiltersConfigRepository.GetMicroscopeSetting<double>(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsHighPassFilterRadius);
            if (value >= 0 && value < longestWaveLength)
            {
                error = string.Empty;
                return true;
            }

            error = propertyName + " must be greater or equal to 0 and lower than the Longest Wavelength.";
            return false;
        }

        /// <summary>
        /// Zero passes and any negative value fails. NaN also fails, because every comparison with
        /// NaN is false.
        /// </summary>
        private bool ValidateAndReportWaveSigma(string propertyName, double value, out string error)
        {
            if (value >= 0)
            {
                error = string.Empty;
                return true;
            }

            error = propertyName + " must be greater or equal to 0.";
            return false;
        }

        /// <summary>
        /// The value must be strictly above the stored shortest wavelength. With that stored at 2,
        /// a value of 2.5 passes and 2 fails. The non-negative test changes the outcome only when
        /// the stored shortest is below 0.
        /// </summary>
        private bool ValidateAndReportLongestWaveLength(string propertyName, double value, out string error)
        {
            var shortestWaveLength = ImageFiltersConfigRepository.GetMicroscopeSetting<double>(MicroscopeConfig.MicroscopeConfigPropertyKeys.ImageFiltersSettingsLowPassFilterRadius);

            if (value >= 0 && value > shortestWaveLength)
            {
                error = string.Empty;
                return true;
            }

            error = propertyName + " must be greater or equal to 0 and greater than the Shortest Wavelength.";
            return false;
        }
    }
}
