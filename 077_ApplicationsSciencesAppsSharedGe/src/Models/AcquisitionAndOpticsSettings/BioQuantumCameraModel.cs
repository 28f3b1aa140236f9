/*
 * Models a fractionating direct-detection camera. It picks its mode list from linear-mode support
 * and whether fractions are allowed, and it computes the frame count on first read by revising the
 * exposure time. ReviseExpTime is the shared step: it reads the camera's acquisition parameters,
 * writes back a revised exposure when it differs by more than MinValueDiff, takes the frame count
 * from fractionating parameters and fits the stored fraction count to it. It raises
 * CameraSettingValueRevised for each property it changes. Exposure changes and fraction changes
 * both run through this logic, so exposure, frames and fractions stay consistent.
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

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings
{
    public class BioQuantumCameraModel : FractionatingCameraModel, IBioQuantumCamera
    {
        /// <summary>
        /// This is a re-entrancy guard. ReviseExpTime reads NumberOfFrames when it saves fractions,
        /// and the flag makes that nested read return the base value instead of revising again.
        /// </summary>
        private bool isNumberOfFramesBeingUpdated;

        public BioQuantumCameraModel(
            IBioQuantumCameraDetector cameraDetector,
            IFractionCalculator fractionCalculator,
            IMicroscopeConfigRepository configRepository,
            IMicroscopeService microscopeService,
            IStatusUpdateService statusUpdateService) :
            base(cameraDetector, fractionCalculator, configRepository, microscopeService, statusUpdateService)
        {
        }

        /// <summary>
        /// The mode list is chosen by two flags. For example, with linear mode supported and
        /// fractions allowed it returns Linear, Counted and SuperResolution. With linear mode
        /// unsupported and fractions not allowed it returns only Counted.
        /// </summary>
        public override IReadOnlyCollection<DirectDetectionCameraMode> AvailableModes =>
            CameraSupportsLinearMode
                ? FractionsAllowed ? FractionsList : NoFractionsList
                : FractionsAllowed ? FractionsWithoutLinearList : NoFractionsWithoutLinearList;

        public override int? NumberOfFrames
        {
            get
            {
                var currentValue = base.NumberOfFrames;
                // A stored value, or a read made during an update, is returned as is. Only a null
                // value outside an update triggers a revision.
                if (currentValue != null || isNumberOfFramesBeingUpdated)
                {
                    return currentValue;
                }

                try
                {
                    isNumberOfFramesBeingUpdated = true;
                    if (!FractionsAllowed)
                    {
                        // When fractions are not allowed this returns null, the default of int?,
                        // without revising.
                        return default;
                    }

                    // The false argument stops ReviseExpTime from raising a NumberOfFrames change
                    // while that same property is being read.
                    ReviseExpTime(false);
                    return base.NumberOfFrames;
                }
                finally
                {
                    // The guard is cleared even if the revision throws, so later reads can revise
                    // again.
                    isNumberOfFramesBeingUpdated = false;
                }
            }
        }

        /// <summary>
        /// The mode selector is enabled only when the DD camera option is not None, the detector
        /// implements ICounting and more than one mode is offered. The single-entry Counted list
        /// therefore disables it.
        /// </summary>
        public bool IsCameraModeEnabled =>
            ConfigRepository.GetMicroscopeSetting<DirectDetectionCameraOption>(MicroscopeConfigPropertyKeys.OptionsDdCameraOption)
            != DirectDetectionCameraOption.None
            && CameraDetector is ICounting
            && AvailableModes.Count > 1;

        public override void HandleExposureChange(double newExposureTime)
        {
            // The base call writes the new exposure first, because ExposureTime reads it back from
            // the configuration inside ReviseExpTime.
            base.HandleExposureChange(newExposureTime);
            ReviseExpTime(true);
            // NumberOfFrames is reported here even when fractions are not allowed and
            // ReviseExpTime changed no frame count.
            OnCameraSettingValueRevised(nameof(NumberOfFrames));
        }

        public override void HandleNumberOfFractionsChange(int newNumberOfFractions)
        {
            var revisedValue = ReviseNumberOfFractions(newNumberOfFractions);

            // If the revised count equals the current one, nothing is written and nothing is
            // saved.
            if (revisedValue == NumberOfFractions)
            {
                return;
            }

            // The current frame count is passed along so the stored fraction setting matches the
            // frames it divides.
            FractionationHelpers.SetNumberOfFractionsToSetting(StatusUpdateService, CameraDetector, AcquisitionObject, CameraSpecificInput, revisedValue, NumberOfFrames);
            ConfigRepository.Save();
        }

        private void ReviseExpTime(bool raiseNumberOfFramesChanged = true)
        {
            // The camera setting is looked up by detector name, and its acquisition parameters
            // drive both the exposure and the frame count.
            var cameraSetting = MicroscopeService.GetCameraSetting(CameraDetector.Name);
            var revisedExposureTimeValue = ExposureTimeHelpers.ReviseExpTimeForDirectDetectionCamera(
                cameraSetting.AcqParams,
                ExposureTime,
                StatusUpdateService,
                true);

            // The tolerance keeps floating-point noise from rewriting the exposure and raising a
            // spurious ExposureTime change.
            if (System.Math.Abs(revisedExposureTimeValue - ExposureTime) > MinValueDiff)
            {
                ConfigRepository.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.CameraExposureTime, revisedExposureTimeValue);
                OnCameraSettingValueRevised(nameof(ExposureTime));
            }

            // Frames and fractions are updated only when fractions are allowed and the acquisition
            // parameters are fractionating.
            if (FractionsAllowed
                && cameraSetting.AcqParams is IFractionatingParams fractionatingParams)
            {
                SetRevisedNumberOfFrames(fractionatingParams.GetNumberOfFrames());
                if (raiseNumberOfFramesChanged)
                {
                    OnCameraSettingValueRevised(nameof(NumberOfFrames));
                }

                // An existing fraction count is refitted to the new frame count and saved, so it
                // cannot exceed or mismatch the frames.
                if (NumberOfFractions != null)
                {
                    var revisedFractions = ReviseNumberOfFractions(NumberOfFractions.Value);
                    FractionationHelpers.SetNumberOfFractionsToSetting(StatusUpdateService, CameraDetector, AcquisitionObject, CameraSpecificInput, revisedFractions, NumberOfFrames);
                    ConfigRepository.Save();
                    OnCameraSettingValueRevised(nameof(NumberOfFractions));
                }
            }
        }

        /// <summary>
        /// Linear mode is considered unsupported exactly when the camera reports no linear mode
        /// support.
        /// </summary>
        protected override bool LinearModeNotSupportedForCurrentPreset => !CameraSupportsLinearMode;

        /// <summary>
        /// AvailableModes uses these four static arrays. Linear appears only in the two lists used
        /// when linear mode is supported, and SuperResolution appears only in the two lists used
        /// when fractions are allowed.
        /// </summary>
        private static readonly DirectDetectionCameraMode[] NoFractionsList =
            {
                DirectDetectionCameraMode.Linear,
                DirectDetectionCameraMode.Counted,
            };

        private static readonly DirectDetectionCameraMode[] FractionsList =
            {
                DirectDetectionCameraMode.Linear,
                DirectDetectionCameraMode.Counted,
                DirectDetectionCameraMode.SuperResolution,
            };
        private static readonly DirectDetectionCameraMode[] NoFractionsWithoutLinearList =
            {
                DirectDetectionCameraMode.Counted,
            };

        private static readonly DirectDetectionCameraMode[] FractionsWithoutLinearList =
            {
                DirectDetectionCameraMode.Counted,
                DirectDetectionCameraMode.SuperResolution,
            };
    }
}
