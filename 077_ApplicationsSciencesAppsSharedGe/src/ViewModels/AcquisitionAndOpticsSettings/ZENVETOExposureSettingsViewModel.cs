/*
 * Abstract WPF view model over a fractionating camera model's exposure settings. Getters read
 * straight from the model, and setters hand values to the model's Handle methods. Dose and
 * exposure time are validated first, and null inputs are ignored. Camera model events are turned
 * into property-change notifications, so most setters rely on the model to announce the new value.
 * When the model reports it has loaded, Reload clears validation errors, switches compression off
 * if it is no longer possible, and refreshes every bound property.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Constants;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Types.Enums;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public abstract class ZENVETOExposureSettingsViewModel : ValidatableViewModel
    {
        protected ITFSFractionatingCamera CameraModel { get; }

        protected ZENVETOExposureSettingsViewModel(SynchronizationContext synchronizationContext,
            ITFSFractionatingCamera cameraModel, IInstrumentLockService instrumentLockService)
            : base(synchronizationContext)
        {
            CameraModel = cameraModel;
            // The leader toggle command is created with the instrument lock service attached.
            this.SwitchDoseExposureTimeCalculatorLeaderCommand = this
                .CreateCommand(ToggleDoseExposureTimeCalculatorLeader)
                .WithLockService(instrumentLockService);

            // Subscription and unsubscription are registered together with the base class. The two
            // handler lists below must stay in step.
            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
        }

        private void SubscribeToEvents()
        {
            CameraModel.CameraSettingValueRevised += OnCameraSettingValueRevised;
            CameraModel.DoseCalculationLeaderChanged += CameraModel_DoseCalculationLeaderChanged;
            CameraModel.CameraModelLoaded += CameraModelOnCameraModelLoaded;
            CameraModel.FractionTypeChanged += CameraModel_FractionTypeChanged;
            CameraModel.DirectDetectionCameraModeChanged += CameraModel_DirectDetectionCameraModeChanged;
        }

        private void UnsubscribeFromEvents()
        {
            CameraModel.CameraSettingValueRevised -= OnCameraSettingValueRevised;
            CameraModel.DoseCalculationLeaderChanged -= CameraModel_DoseCalculationLeaderChanged;
            CameraModel.CameraModelLoaded -= CameraModelOnCameraModelLoaded;
            CameraModel.FractionTypeChanged -= CameraModel_FractionTypeChanged;
            CameraModel.DirectDetectionCameraModeChanged -= CameraModel_DirectDetectionCameraModeChanged;
        }

        /// <summary>
        /// The fraction type feeds CanDoCompression, so the compression flags are refreshed along
        /// with the selection.
        /// </summary>
        private void CameraModel_FractionTypeChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(SelectedFractions));
            RaisePropertyChanged(nameof(EnableCompression));
            RaisePropertyChanged(nameof(CanDoCompression));
        }

        /// <summary>
        /// The camera mode is also part of CanDoCompression, so a mode change refreshes both
        /// compression properties.
        /// </summary>
        private void CameraModel_DirectDetectionCameraModeChanged(object sender, Rendario.EventArgs<DirectDetectionCameraMode> e)
        {
            RaisePropertyChanged(nameof(EnableCompression));
            RaisePropertyChanged(nameof(CanDoCompression));
        }

        private void ToggleDoseExposureTimeCalculatorLeader()
        {
            CameraModel.SwitchDoseCalculationLeader();
            RaisePropertyChanged(nameof(this.CurrentDoseCalculationLeader));
        }

        public IRelayCommand SwitchDoseExposureTimeCalculatorLeaderCommand { get; }

        public IReadOnlyCollection<DirectDetectionCameraMode> AvailableCameraModes
        {
            get { return this.CameraModel.AvailableModes; }
        }

        public DirectDetectionCameraMode SelectedCameraMode
        {
            get { return this.CameraModel.Mode; }
            // The notification is raised even when the value is unchanged.
            set
            {
                this.CameraModel.HandleModeChange(value);
                this.RaisePropertyChanged(nameof(this.SelectedCameraMode));
            }
        }

        public virtual IReadOnlyCollection<FractionsEnum> AvailableFractions
        {
            get { return this.CameraModel.AvailableFractionsType; }
        }

        public FractionsEnum? SelectedFractions
        {
            get { return this.CameraModel.FractionsType; }
            set
            {
                // Null from the binding is ignored. No notification is raised here; the view
                // refreshes through the FractionTypeChanged event.
                if (!value.HasValue) return;
                this.CameraModel.HandleFractionsTypeChange(value.Value);
            }
        }

        public bool IsAlignIntegratedImageChecked
        {
            get { return CameraModel.DriftCorrection; }
            set
            {
                // Returning early when the value is unchanged avoids passing a redundant
                // drift-correction change to the model.
                if (value == CameraModel.DriftCorrection) return;
                this.CameraModel.HandleDriftCorrectionChange(value);
                RaisePropertyChanged(nameof(IsAlignIntegratedImageChecked));
            }
        }

        public bool IsAlignIntegratedImageSupported => this.CameraModel.IsAlignIntegratedImageSupported;

        public IEnumerable<double> DoseSelectionList
        {
            get { return CameraModel.DoseValueList; }
        }

        public double? Dose
        {
            get { return this.CameraModel.Dose; }
            set { SetDose(value); }
        }

        private void SetDose(double? newDose)
        {
            if (!newDose.HasValue)
                return;

            // Only positive doses reach the model. For example, 0 or -2 records the error message
            // on Dose and leaves the model untouched.
            if (ValidateProperty(nameof(Dose), () => newDose > 0, "Dose value must be greater than 0.", true))
            {
                CameraModel.HandleDoseChange(newDose.Value);
            }
        }

        public IEnumerable<double> ExposureTimeSelectionList
        {
            get { return this.CameraModel.ExpTimeValueList; }
        }

        public double? ExposureTime
        {
            get { return this.CameraModel.ExposureTime; }
            set { SetExposureTime(value); }
        }

        public DoseCalculationLeader CurrentDoseCalculationLeader
        {
            get { return this.CameraModel.CurrentDoseCalculationLeader; }
        }

        public int? NumberOfFrames
        {
            get { return this.CameraModel.NumberOfFrames; }
        }

        public int? NumberOfFractions
        {
            get { return this.CameraModel.NumberOfFractions; }
            set
            {
                // No notification is raised here. The displayed count updates only when the model
                // reports a NumberOfFractions revision.
                if (value.HasValue)
                    this.CameraModel.HandleNumberOfFractionsChange(value.Value);
            }
        }

        public bool EnableCompression
        {
            get { return this.CameraModel.EnableCompression; }
            set
            {
                this.CameraModel.EnableCompression = value;
                RaisePropertyChanged(nameof(EnableCompression));
            }
        }

        /// <summary>
        /// All three conditions must hold: the camera supports compression, and both the current
        /// fraction type and the current mode allow it.
        /// </summary>
        public bool CanDoCompression =>
            this.CameraModel.SupportsCompression &&
            this.CameraModel.FractionsType.CanDoCompression() &&
            this.CameraModel.Mode.CanDoCompression();

        public virtual bool IsCompressionVisible => this.CameraModel.SupportsCompression;

        public void Reload()
        {
            ClearAllErrors();
            // This goes through the property setter, so the model is updated and the change is
            // announced before the full refresh.
            if (!this.CanDoCompression)
            {
                this.EnableCompression = false;
            }

            this.RaiseAllPropertiesChanged();
        }

        private void SetExposureTime(double? newExposureTime)
        {
            if (!newExposureTime.HasValue)
                return;

            // The range check is delegated to the camera model. A value it rejects records the
            // resource message on ExposureTime and is not passed on.
            if (ValidateProperty(
                nameof(ExposureTime), () => this.CameraModel.ValidateExposureTime(newExposureTime.Value),
                Properties.Resources.ZENVETOExposureSettingsViewModel_ValidateExposureTime_Value_not_in_range, true))
            {
                this.CameraModel.HandleExposureChange(newExposureTime.Value);
            }
        }

        private void CameraModel_DoseCalculationLeaderChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(CurrentDoseCalculationLeader));
        }

        private void CameraModelOnCameraModelLoaded(object sender, EventArgs e)
        {
            Reload();
        }

        /// <summary>
        /// The event carries the name of the revised model property, which is mapped to the
        /// matching view-model property. DriftCorrection maps to IsAlignIntegratedImageChecked. Any
        /// name not listed is ignored.
        /// </summary>
        private void OnCameraSettingValueRevised(object sender, string e)
        {
            switch (e)
            {
                case nameof(ITFSFractionatingCamera.Dose):
                    RaisePropertyChanged(nameof(Dose));
                    break;
                case nameof(ITFSFractionatingCamera.ExposureTime):
                    RaisePropertyChanged(nameof(ExposureTime));
                    break;
                case nameof(ITFSFractionatingCamera.NumberOfFractions):
                    RaisePropertyChanged(nameof(NumberOfFractions));
                    break;
                case nameof(ITFSFractionatingCamera.NumberOfFrames):
                    RaisePropertyChanged(nameof(NumberOfFrames));
                    break;
                case nameof(ITFSFractionatingCamera.DriftCorrection):
                    RaisePropertyChanged(nameof(IsAlignIntegratedImageChecked));
                    break;
            }
        }
    }
}
