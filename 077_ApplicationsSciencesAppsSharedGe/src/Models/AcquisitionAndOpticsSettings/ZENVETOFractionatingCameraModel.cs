/*
 * Adds fraction types, dose handling and detection mode handling to the fractionating camera base.
 * Each user change (fractions type, fraction count, exposure, dose, mode, drift correction) is
 * written to the camera-specific input through FractionationHelpers. The fraction count is then
 * revised, the config repository is saved, and events or value-revised notifications are raised.
 * Exposure and dose are linked by the measured dose rate as dose = exposure × rate.
 * CurrentDoseCalculationLeader records which side the user set last, so a new rate rederives the
 * other side. Changes that can invalidate the fraction count run through SafeReviseForFractions,
 * which parks the count at 1, applies the change, and then restores and revises the earlier count.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Constants;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Utilities;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.EventArgs;
using JetBrains.Annotations;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings
{
    public abstract class ZENVETOFractionatingCameraModel<T> : FractionatingCameraModel, ITFSFractionatingCamera where T : ICameraDetector
    {
        /// <summary>
        /// All frames calculation will be changed according to the CurrentDoseCalculationLeader.
        /// </summary>
        protected bool IsAllFramesSelected = false;

        #region Fields

        /// <summary>
        /// DoseValueList hands out this array as offered choices; nothing here checks Dose against
        /// it.
        /// </summary>
        private readonly double[] _predefinedDoseValues = new double[] { 0.1, 1, 1.5, 10, 15, 20, 30, 40, 50, 60, 100 };
        /// <summary>
        /// The camera input only distinguishes equidistant or varidistant from EER fractionation.
        /// This flag and IsAllFramesSelected are therefore the only record of the Auto and
        /// AllFrames choices, and a preset change clears both.
        /// </summary>
        private bool _isAutoFractions;
        protected readonly DirectDetectionCameraMode[] SupportedCameraModeList = new[] { DirectDetectionCameraMode.Linear, DirectDetectionCameraMode.Counted };
        protected readonly DirectDetectionCameraMode[] SupportedCameraModeListWithoutLinear = new[] { DirectDetectionCameraMode.Counted };
        protected readonly DirectDetectionCameraMode[] SupportedCameraModeListWithoutCounted = new[] { DirectDetectionCameraMode.Linear };
        /// <summary>
        /// 1 serves both as the temporary count set by UseSafeFractionsSetting and as the revised
        /// count that makes UpdateNumberOfFractions switch fractionation off.
        /// </summary>
        private const int FractionNumberBelowLimit = 1;

        #endregion Fields

        #region Events

        /// <summary>
        ///     Occurs when [dose calculation leader changed].
        /// </summary>
        public event EventHandler<Rendario.EventArgs<DoseCalculationLeader>> DoseCalculationLeaderChanged;

        /// <summary>
        ///     Occurs when [direct detection camera mode changed].
        /// </summary>
        public event EventHandler<Rendario.EventArgs<DirectDetectionCameraMode>> DirectDetectionCameraModeChanged;

        /// <summary>
        ///     Occurs when [fraction type changed].
        /// </summary>
        public event EventHandler<Rendario.EventArgs<FractionsEnum>> FractionTypeChanged;

        #endregion Events

        #region Properties

        #region Implement IFractionatingCamera

        public override FractionsEnum FractionsType
        {
            // The type is derived on each read. EER settings win. Equidistant or varidistant
            // settings map to AllFrames, then Auto, then Fractions, in that priority, by the
            // flags. Anything else is Off.
            get
            {
                if (FractionationHelpers.IsEerFractionationDefined(CameraSpecificInput))
                {
                    return FractionsEnum.Eer;
                }
                if (FractionationHelpers.IsEquidistantFractionationDefined(CameraSpecificInput)
                    || FractionationHelpers.IsVaridistantFractionationDefined(CameraSpecificInput))
                {
                    if (IsAllFramesSelected) return FractionsEnum.AllFrames;
                    if (_isAutoFractions) return FractionsEnum.Auto;
                    return FractionsEnum.Fractions;
                }

                return FractionsEnum.Off;
            }
        }

        #endregion Implement IFractionatingCamera

        /// <summary>
        /// Gets the current dose calculation leader. To decide which way to calculate between exposure and dose.
        /// </summary>
        public DoseCalculationLeader CurrentDoseCalculationLeader { get; private set; }

        /// <summary>
        /// Null until the user enters a dose or a measured rate lets one be computed from the
        /// exposure.
        /// </summary>
        public double? Dose { get; private set; }

        public override MeasuredDoseRateValue MeasuredDoseRate { get; set; }

        protected T ConcreteCameraDetector { get; }

        #endregion Properties

        #region Constructors and destructor

        protected ZENVETOFractionatingCameraModel(T cameraDetector, IFractionCalculator fractionCalculator,
            IMicroscopeConfigRepository configRepository, IMicroscopeService microscopeService, IStatusUpdateService statusUpdateService)
            : base(cameraDetector, fractionCalculator, configRepository, microscopeService, statusUpdateService)
        {
            // This assignment must come before GetAvailableFractionsOptions below, which reads
            // ConcreteCameraDetector.
            ConcreteCameraDetector = cameraDetector;
            CurrentDoseCalculationLeader = DoseCalculationLeader.ExposureTime;

            // This handler is removed again in Dispose.
            ConfigRepository.PresetsChanged += ConfigRepository_PresetsChanged;
            // The base list is computed once here from the detector's fractionating capabilities.
            AvailableFractionsType = GetAvailableFractionsOptions();
        }
        #endregion Constructors and destructor

        #region Implement IFractionatingCamera
        public override IReadOnlyCollection<DirectDetectionCameraMode> AvailableModes
        {
            get
            {
                // Example: if the preset rules out linear mode, only Counted is offered; otherwise
                // a counting-capable camera gets Linear and Counted, and any other camera gets
                // Linear only.
                return LinearModeNotSupportedForCurrentPreset ? SupportedCameraModeListWithoutLinear : CameraDetector.SupportsCounting ? SupportedCameraModeList : SupportedCameraModeListWithoutCounted;
            }
        }
        public virtual IReadOnlyCollection<FractionsEnum> AvailableFractionsType { get; }
        #endregion Implement IFractionatingCamera

        #region Implement ITFSFractionatingCamera
        public IReadOnlyCollection<double> DoseValueList
        {
            get
            {
                return _predefinedDoseValues;
            }
        }

        public bool IsAlignIntegratedImageSupported
        {
            get
            {
                return CameraDetector.IsAlignIntegratedImageSupported;
            }
        }

        #endregion Implement ITFSFractionatingCamera

        public void HandleFractionsTypeChange(FractionsEnum newFractionsType)
        {
            var oldFractionsType = FractionsType;
            // The comparison is against the derived type, so reselecting the current type returns
            // without writing settings, saving or raising events.
            if (newFractionsType == oldFractionsType)
            {
                return;
            }

            FractionationHelpers.UpdateDoseFractionSettings(CameraDetector, CameraSpecificInput, newFractionsType);

            // The flags are set after the helper has rewritten the input, so FractionsType reads
            // the new choice from here on.
            IsAllFramesSelected = newFractionsType == FractionsEnum.AllFrames;
            _isAutoFractions = newFractionsType == FractionsEnum.Auto;

            // Turning fractionation off, or moving into or out of EER, also turns off compression
            // and clears the cache.
            if (newFractionsType == FractionsEnum.Off || SwitchingToOrFromEer(oldFractionsType, newFractionsType))
            {
                EnableCompression = false;
                ClearCache();
            }

            OnFractionTypeChanged(newFractionsType);
            // The existing count is re-revised against the new type, which can itself switch
            // fractionation off if it revises down to 1.
            UpdateNumberOfFractions(NumberOfFractions, NumberOfFrames);
            ConfigRepository.Save();
            ConfigRepository.RaiseCameraSpecificSettingChanged("FractionationSettings");
        }

        public void HandleDriftCorrectionChange(bool newDriftCorrection)
        {
            // Wrapping the setting in SafeReviseForFractions re-revises and saves the fraction
            // count after drift correction changes.
            SafeReviseForFractions(() =>
            {
                //Drift correction only affects align integrated image
                ConfigRepository.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.AlignIntegratedImageEnabled, newDriftCorrection);
            });
        }

        public override void HandleNumberOfFractionsChange(int newNumberOfFractions)
        {
            var newNumberOfFractionsRevised = ReviseNumberOfFractions(newNumberOfFractions);
            //if no revision -> return
            if (newNumberOfFractionsRevised == newNumberOfFractions && newNumberOfFractionsRevised == NumberOfFractions)
            {
                return;
            }

            FractionationHelpers.SetNumberOfFractionsToSetting(StatusUpdateService, CameraDetector, AcquisitionObject, CameraSpecificInput,
                    newNumberOfFractionsRevised, NumberOfFrames);

            ConfigRepository.Save();
        }

        public override void HandleExposureChange(double newExposureTime)
        {
            // The exposure is applied first, then exposure becomes the leader and the event fires,
            // even if no dose can be derived.
            UpdateSettingsOnExposureTimeChange(newExposureTime);

            CurrentDoseCalculationLeader = DoseCalculationLeader.ExposureTime;
            OnDoseCalculationLeaderChanged(CurrentDoseCalculationLeader);

            if (MeasuredDoseRate == null)
            {
                return;
            }

            // The dose is only recomputed when a rate is known and the current preset is one of
            // AcquisitionPresets; otherwise Dose keeps its last value.
            if (!AcquisitionPresets.Contains(ConfigRepository.GetCurrentPreset()))
            {
                return;
            }

            Dose = DoseFromExposureTime(ExposureTime);
            OnCameraSettingValueRevised(nameof(Dose));
        }

        public void HandleDoseChange(double newDose)
        {
            // The dose is stored as entered. Without a measured rate the exposure stays unchanged,
            // but the Dose revision is still announced.
            Dose = newDose;
            CurrentDoseCalculationLeader = DoseCalculationLeader.Dose;

            OnDoseCalculationLeaderChanged(CurrentDoseCalculationLeader);

            if (MeasuredDoseRate != null)
            {
                // Example: a dose of 30 at a rate of 15 per second gives an exposure of 2 seconds.
                UpdateSettingsOnExposureTimeChange(ExposureTimeFromDose(newDose));
            }

            OnCameraSettingValueRevised(nameof(Dose));
        }

        /// <summary>
        /// A null rate just clears it. When dose leads and a dose is already known, the
        /// exposure is rederived from that dose. In every other case the dose is recomputed from
        /// the current exposure.
        /// </summary>
        public void UpdateMeasuredDoseRateValue(MeasuredDoseRateValue measuredDoseRateValue)
        {
            MeasuredDoseRate = measuredDoseRateValue;

            // A null rate leaves Dose and the exposure as they were.
            if (MeasuredDoseRate == null) return;

            if (CurrentDoseCalculationLeader == DoseCalculationLeader.Dose)
            {
                if (Dose != null)
                {
                    UpdateSettingsOnExposureTimeChange(ExposureTimeFromDose(Dose.Value));
                    return;
                }
            }

            // Execution reaches here when exposure leads, or when dose leads but no dose is known
            // yet.
            UpdateSettingsOnDoseChange();
        }

        public void ClearMeasuredDoseRate()
        {
            MeasuredDoseRate = null;
        }

        public void SwitchDoseCalculationLeader()
        {
            // Switching needs a nonzero dose; the toggle itself raises no
            // DoseCalculationLeaderChanged event.
            if (Dose == null || Math.Abs(Dose.Value) < MinValueDiff)
            {
                return;
            }
            CurrentDoseCalculationLeader = (CurrentDoseCalculationLeader == DoseCalculationLeader.Dose) ? DoseCalculationLeader.ExposureTime : DoseCalculationLeader.Dose;
        }

        public void OnNumberOfFractionsRevisedBelowMinLimit(string message = null)
        {
            // Switching to Off clears the Auto and AllFrames flags, disables compression and saves
            // before the optional message is reported.
            HandleFractionsTypeChange(FractionsEnum.Off);
            if (!string.IsNullOrEmpty(message))
            {
                StatusUpdateService?.ReportNotification(message);
            }
        }

        protected override void OnCameraModelLoaded(bool isReviseNeeded = false)
        {
            // On load, an active fraction count is written back to the input; otherwise the
            // fractionation settings are cleared.
            if (FractionsType != FractionsEnum.Off && NumberOfFractions != null)
            {
                FractionationHelpers.SetNumberOfFractionsToSetting(StatusUpdateService, CameraDetector, AcquisitionObject, CameraSpecificInput,
                    NumberOfFractions.Value, NumberOfFrames);
            }
            else
            {
                ClearFractionationSettings();
            }

            if (isReviseNeeded)
            {
                ReviseParameters();
            }

            base.OnCameraModelLoaded(isReviseNeeded);
        }

        protected override bool LinearModeNotSupportedForCurrentPreset
        {
            get
            {
                // This is simply the negation of CameraSupportsLinearMode.
                if (CameraSupportsLinearMode)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Configs the repository_ presets changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void ConfigRepository_PresetsChanged(object sender, System.EventArgs e)
        {
            // After a preset change, equidistant or varidistant settings read back as plain
            // Fractions until the user picks again.
            IsAllFramesSelected = false;
            _isAutoFractions = false;
        }

        public override void HandleModeChange(DirectDetectionCameraMode newMode)
        {
            var currentMode = CameraSpecificInput.ToDirectDetectionCameraMode();
            if (currentMode == newMode)
            {
                return;
            }

            // Compression is revised for the new mode before the base applies the mode change, and
            // the mode event fires only after revision and save.
            ReviseFractionsOnModeChange(newMode);

            SafeReviseForFractions(() =>
            {
                base.HandleModeChange(newMode);
            }, () =>
            {
                OnDirectDetectionCameraModeChanged(newMode);
            });
        }

        protected void UpdateSettingsOnExposureTimeChange(double newExposureTime)
        {
            // The base exposure change runs with the fraction count parked at 1, so the count is
            // revised against the new exposure afterwards.
            SafeReviseForFractions(() =>
            {
                base.HandleExposureChange(newExposureTime);
            }, () =>
            {
                OnCameraSettingValueRevised(nameof(ExposureTime));
            });
        }

        /// <summary>
        /// By default, compression is dropped for modes that cannot do compression; derived classes
        /// can add more.
        /// </summary>
        protected virtual void ReviseFractionsOnModeChange(DirectDetectionCameraMode newMode)
        {
            if (!newMode.CanDoCompression())
            {
                EnableCompression = false;
            }
        }

        /// <summary>
        /// Empty hook called after every revised change; derived classes adjust parameters here.
        /// </summary>
        protected virtual void ReviseParameters() { }

        private void UpdateSettingsOnDoseChange()
        {
            // Example: an exposure of 2 seconds at a rate of 15 per second gives a dose of 30.
            Dose = DoseFromExposureTime(ExposureTime);
            ReviseParameters();
            UpdateNumberOfFractions(NumberOfFractions, NumberOfFrames);
            ConfigRepository.Save();
            OnCameraSettingValueRevised(nameof(Dose));
        }

        /// <summary>
        /// The sequence is: keep the old count, park fractions at 1, apply the change, let
        /// ReviseParameters adjust, then revise and write the old count and save. Example: 40
        /// fractions become 1/1 during an exposure change, then 40 is revised against the new frame
        /// count and written back.
        /// </summary>
        private void SafeReviseForFractions(Action preReviseAction = null, Action postReviseAction = null)
        {
            //NumberOfFractions raw value can be changed. Keep it first              
            var oldNumberOfFractions = NumberOfFractions;
            if (FractionsType != FractionsEnum.Off)
            {
                UseSafeFractionsSetting();
            }

            preReviseAction?.Invoke();

            ReviseParameters();
            UpdateNumberOfFractions(oldNumberOfFractions, NumberOfFrames);
            ConfigRepository.Save();

            postReviseAction?.Invoke();
        }

        private void UseSafeFractionsSetting()
        {
            // Nothing is parked when no fraction count is set.
            if (NumberOfFractions == null) return;

            FractionationHelpers.SetNumberOfFractionsToSetting(StatusUpdateService, CameraDetector, AcquisitionObject, CameraSpecificInput,
                FractionNumberBelowLimit, FractionNumberBelowLimit);
        }

        private void UpdateNumberOfFractions([CanBeNull] int? numberOfFractions, int? numberOfFrames)
        {
            // A null count writes nothing and raises no revision notices.
            if (numberOfFractions == null)
            {
                return;
            }

            int numberOfFractionsRevised = ReviseNumberOfFractions(numberOfFractions.Value);
            FractionationHelpers.SetNumberOfFractionsToSetting(StatusUpdateService, CameraDetector, AcquisitionObject, CameraSpecificInput,
                numberOfFractionsRevised, numberOfFrames);

            // Outside EER, a count that revises down to 1 turns fractionation off and reports the
            // below-limit message.
            if (!CameraSpecificInput.ContainsFractionationSettings<IEerFractionation>())
            {
                HandleNumberOfFractionsIsRevisedAsBelowMinLimit();
            }

            OnCameraSettingValueRevised(nameof(NumberOfFractions));
            OnCameraSettingValueRevised(nameof(NumberOfFrames));
        }

        private void HandleNumberOfFractionsIsRevisedAsBelowMinLimit()
        {
            if (NumberOfFractions == FractionNumberBelowLimit)
            {
                OnNumberOfFractionsRevisedBelowMinLimit(Properties.Resources.ZENVETOExposureSettingsViewModel_NumberOfFractions_Below_Min_Limit);
            }
        }

        private double DoseFromExposureTime(double exposureTime)
        {
            var rate = ExposureToDoseFactor();
            return exposureTime * rate;
        }

        private double ExposureTimeFromDose(double exposureDose)
        {
            double rate = ExposureToDoseFactor();
            // A zero rate and very small results both floor at 0.01. Example: a dose of 0.1 at a
            // rate of 15 gives about 0.0067, which becomes 0.01.
            if (rate.NearlyEqual(0))
            {
                return 0.01;
            }
            return Math.Max(0.01, exposureDose / rate);
        }

        private double ExposureToDoseFactor()
        {
            // Every caller in this class checks MeasuredDoseRate for null before reaching here.
            return MeasuredDoseRate.MeasuredDosePerAngstromSquarePerSecond;
        }

        private static bool SwitchingToOrFromEer(FractionsEnum oldFractionsType, FractionsEnum newFractionsType)
        {
            // True when exactly one of the two types is Eer.
            return (oldFractionsType != FractionsEnum.Eer && newFractionsType == FractionsEnum.Eer)
                || (oldFractionsType == FractionsEnum.Eer && newFractionsType != FractionsEnum.Eer);
        }

        private FractionsEnum[] GetAvailableFractionsOptions()
        {
            // Off is always offered first. Equidistant or varidistant support adds Fractions, Auto
            // and AllFrames, and EER support adds Eer, for at most five entries.
            var availableFractionsType = new List<FractionsEnum> { FractionsEnum.Off };
            if (ConcreteCameraDetector.Fractionating.SupportsEquidistantFractionation
                || ConcreteCameraDetector.Fractionating.SupportsVaridistantFractionation)
            {
                availableFractionsType.Add(FractionsEnum.Fractions);
                availableFractionsType.Add(FractionsEnum.Auto);
                availableFractionsType.Add(FractionsEnum.AllFrames);
            }
            if (ConcreteCameraDetector.Fractionating.SupportsEerFractionation)
            {
                availableFractionsType.Add(FractionsEnum.Eer);
            }
            return availableFractionsType.ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                // The preset subscription is only released on explicit disposal; a second call
                // returns early through IsDisposed.
                ConfigRepository.PresetsChanged -= ConfigRepository_PresetsChanged;
            }
            base.Dispose(disposing);
        }

        #region Invoke event method
        /// <summary>
        ///     Fires the <see cref="DoseCalculationLeaderChanged" /> event.
        /// </summary>
        /// <param name="data">The data.</param>
        protected virtual void OnDoseCalculationLeaderChanged(DoseCalculationLeader data)
        {
            DoseCalculationLeaderChanged?.Invoke(this, new EventArgs<DoseCalculationLeader>(data));
        }

        /// <summary>
        ///     Fires the <see cref="DirectDetectionCameraModeChanged" /> event.
        /// </summary>
        /// <param name="data">The data.</param>
        protected virtual void OnDirectDetectionCameraModeChanged(DirectDetectionCameraMode data)
        {
            DirectDetectionCameraModeChanged?.Invoke(this, new EventArgs<DirectDetectionCameraMode>(data));
        }

        protected virtual void OnFractionTypeChanged(FractionsEnum data)
        {
            FractionTypeChanged?.Invoke(this, new EventArgs<FractionsEnum>(data));
        }

        #endregion Invoke event method
    }
}
