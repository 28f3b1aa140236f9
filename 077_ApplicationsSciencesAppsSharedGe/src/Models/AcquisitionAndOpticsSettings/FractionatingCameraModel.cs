/*
 * Abstract base for direct-detection camera models that can split an exposure into fractions. All
 * settings are read from and written to the microscope configuration repository, mainly the
 * Acquisition object and the camera-specific input dictionary. Fraction values are exposed only
 * when the direct-detection option is Reviewing. The frame count is computed lazily and cached;
 * ClearCache discards it and SetRevisedNumberOfFrames overwrites it after a revision. When a model
 * loads, a super-resolution or linear mode the preset cannot use is switched to counted-normal.
 * When the camera is selected in an acquisition preset owned by another camera, the fraction
 * settings are cleared.
 */
using System.Collections.Generic;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Utilities;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Services.Options;
using Rendario.SharedObjects;
using System.Linq;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings
{
    public abstract class FractionatingCameraModel : CameraModelBase, IFractionatingCamera
    {
        /// <summary>
        /// Tolerance that subclasses use when comparing a revised exposure time with the current
        /// one.
        /// </summary>
        protected const double MinValueDiff = 0.005;

        public abstract IReadOnlyCollection<DirectDetectionCameraMode> AvailableModes { get; }

        // Override this to specify if linear mode is not supported for the current preset.
        protected abstract bool LinearModeNotSupportedForCurrentPreset { get; }

        #region Fractionation related properties/methods

        private IFractionCalculator FractionCalculator { get; }

        /// <summary>
        /// Selection clears fraction settings only while one of these two presets is current.
        /// </summary>
        protected readonly string[] AcquisitionPresets = new[] {"Data Acquisition", "Exposure"};

        protected FractionatingCameraModel(ICameraDetector cameraDetector, IFractionCalculator fractionCalculator, IMicroscopeConfigRepository configRepository, IMicroscopeService microscopeService, IStatusUpdateService statusUpdateService) : base(cameraDetector, configRepository, microscopeService, statusUpdateService)
        {
            FractionCalculator = fractionCalculator;
        }

        /// <summary>
        /// Null whenever fractions are not allowed, even if a value is stored in the
        /// camera-specific input.
        /// </summary>
        public int? NumberOfFractions => FractionsAllowed ? FractionationHelpers.GetNumberOfFractionsFromSetting(CameraSpecificInput) : (int?)null;

        private int? _numberOfFrames;

        public virtual int? NumberOfFrames //number of frames in exposure
        {
            get
            {
                // Computes and caches the frame count only if fractions are allowed, nothing is
                // cached yet and fraction settings exist. Otherwise the cached value is returned,
                // which may be null or a revised count.
                if (FractionsAllowed && !_numberOfFrames.HasValue && CameraSpecificInputHelpers.ContainsFractionationSettings<IFractionationType>(AcquisitionObject.Camera.CameraSpecificInput))
                {
                    _numberOfFrames = FractionationHelpers.GetNumberOfFramesInExposure(CameraDetector, AcquisitionObject, StatusUpdateService);
                }
                return _numberOfFrames;
            }
        }

        public bool CanAcquireFractions()
        {
            // Continuous types never count as fractioned acquisition. For other types a count of 2
            // or more is needed: 1 gives false, and null also gives false because the lifted
            // comparison with null is false.
            if (FractionsType != FractionsEnum.CountedContinuous && FractionsType !=FractionsEnum.LinearContinuous)
            {
                return NumberOfFractions > 1;
            }
            return false;
        }

        public bool FractionsAllowed => ConfigRepository.GetMicroscopeSetting<DirectDetectionCameraOption>(MicroscopeConfigPropertyKeys.OptionsDdCameraOption) == DirectDetectionCameraOption.Reviewing;

        public DirectDetectionCameraMode Mode => DirectDetectionCameraModeHelpers.ToDirectDetectionCameraMode(CameraSpecificInput);

        /// <summary>
        /// False when the alignment key is absent, so a missing setting never reads as enabled.
        /// </summary>
        public bool DriftCorrection => ConfigRepository.HasMicroscopeSetting(MicroscopeConfigPropertyKeys.AlignIntegratedImageEnabled) && ConfigRepository.GetMicroscopeSetting<bool>(MicroscopeConfigPropertyKeys.AlignIntegratedImageEnabled);

        public virtual FractionsEnum FractionsType => FractionsEnum.None;

        public virtual MeasuredDoseRateValue MeasuredDoseRate { get; set; }
        #endregion

        /// <summary>
        /// A detector without counting support is treated as linear-capable. Otherwise the counting
        /// capability decides.
        /// </summary>
        public bool CameraSupportsLinearMode => !CameraDetector.SupportsCounting || CameraDetector.Counting.IsLinearModeSupported;

        protected Acquisition AcquisitionObject => ConfigRepository.GetMicroscopeSetting<Acquisition>(MicroscopeConfigPropertyKeys.Acquisition);

        public virtual void HandleNumberOfFractionsChange(int newNumberOfFractions)
        {
        }

        /// <summary>
        /// Delegates to the fraction calculator only when both frame and fraction counts are known.
        /// Otherwise the requested value is returned unchanged.
        /// </summary>
        protected virtual int ReviseNumberOfFractions(int newValue)
        {
            if (NumberOfFrames.HasValue && NumberOfFractions.HasValue)
            {
                return FractionCalculator.ReviseNumberOfFractions(newValue, FractionsType, NumberOfFrames.Value, DriftCorrection, ExposureTime, MeasuredDoseRate, CameraDetector, AcquisitionObject);
            }
            return newValue;
        }

        public virtual bool SupportsCompression => false;

        public bool EnableCompression
        {
            get => CameraSpecificInputHelpers.GetSetting<bool>(CameraSpecificInput, "EnableCompression");
            // Each assignment saves the whole configuration immediately.
            set
            {
                CameraSpecificInputHelpers.SetSetting(CameraSpecificInput, "EnableCompression", value);
                ConfigRepository.Save();
            }
        }

        #region Cache

        protected override void ClearCache() {
            _numberOfFrames = null;
        }

        protected void SetRevisedNumberOfFrames(int revisedNumberOfFrames) {
            _numberOfFrames = revisedNumberOfFrames;
        }
        #endregion
       
        protected override void InternalHandleSelected()
        {
            // When the current preset's camera name differs from this model's Name, the fraction
            // settings are reset. This keeps another camera's fraction count from carrying over.
            if (AcquisitionPresets.Contains(ConfigRepository.GetCurrentPreset()))
            {
                var currentPreset = ConfigRepository.GetMicroscopeSetting<string>(ConfigRepository.GetCurrentPreset(), MicroscopeConfigPropertyKeys.CameraName);
                if (currentPreset != Name)
                {
                    ClearFractionationSettings();
                }
            }
            
            base.InternalHandleSelected();
        }

        protected void ClearFractionationSettings()
        {
            // Writes a fraction count of 0 with no second value, which clears the stored fraction
            // settings.
            FractionationHelpers.SetNumberOfFractionsToSetting(StatusUpdateService, CameraDetector, AcquisitionObject, CameraSpecificInput, 0, null);
        }

        protected override void OnCameraModelLoaded(bool isReviseNeeded = false)
        {
            // Super-resolution is checked before linear mode, and both run before the base load
            // handling, so the base sees a corrected mode.
            CheckCountedSuperResolutionSupportForCurrentPreset();
            CheckLinearModeSupportForCurrentPreset();
            base.OnCameraModelLoaded(isReviseNeeded);
        }

        private void CheckLinearModeSupportForCurrentPreset()
        {
            bool isLinear = DirectDetectionCameraModeHelpers.ToDirectDetectionCameraMode(CameraSpecificInput) == DirectDetectionCameraMode.Linear;

            if (isLinear && LinearModeNotSupportedForCurrentPreset)
            {
                HandleModeChange(DirectDetectionCameraMode.CountedNormal);
            }
        }

        private void CheckCountedSuperResolutionSupportForCurrentPreset()
        {
            bool isSuperResolution = DirectDetectionCameraModeHelpers.ToDirectDetectionCameraMode(CameraSpecificInput) == DirectDetectionCameraMode.CountedSuperResolution;
            // Only BioQuantum detectors support counted super-resolution; for every other detector
            // it falls back to counted-normal.
            bool isSuperResolutionSupported = CameraDetector is IBioQuantumCameraDetector;
            
            if (isSuperResolution && !isSuperResolutionSupported)
            {
                HandleModeChange(DirectDetectionCameraMode.CountedNormal);
            }
        }
    }
}
