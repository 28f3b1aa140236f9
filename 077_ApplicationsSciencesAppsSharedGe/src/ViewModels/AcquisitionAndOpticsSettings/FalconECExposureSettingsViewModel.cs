/*
 * Extends the ZENVETO exposure settings for Falcon EC cameras with an EER on/off switch, offered
 * only when the camera's commercial name is Falcon C. For a Falcon C, the camera-mode control
 * replaces the fraction list, and the switch is enabled only in integrating mode. In linear mode
 * with fractions allowed, a tooltip is set and a notification is reported. The constructor
 * subscribes the event handlers and runs the linear-mode check once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;
using Applications.SciencesAppsShared.Types.Enums;
using Rendario;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.VallaRex;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public class FalconECExposureSettingsViewModel : ZENVETOExposureSettingsViewModel
    {
        /// <summary>
        /// Only RefreshAvailableFractions assigns this field, so AvailableFractions stays null
        /// until a model-load or mode-change event arrives.
        /// </summary>
        private ObservableCollection<FractionsEnum> _availableFractions;
        private IStatusUpdateService StatusUpdateService { get; }
        
        public FalconECExposureSettingsViewModel(SynchronizationContext synchronizationContext, IFalconECCamera cameraModel, IInstrumentLockService instrumentLockService, IStatusUpdateService statusUpdateService)
            : base( synchronizationContext,  cameraModel, instrumentLockService)
        {
            StatusUpdateService = statusUpdateService.ThrowWhenNull($"{nameof(statusUpdateService)}");
            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);

            FalconC_NotifyInNotSupportedMode();
        }

        public override IReadOnlyCollection<FractionsEnum> AvailableFractions => _availableFractions;

        /// <summary>
        /// The camera-mode control and the fraction list are mutually exclusive: a Falcon C shows
        /// only camera mode, and any other camera shows only fractions.
        /// </summary>
        public bool IsCameraModeVisible => IsEerSwitchVisible;

        public bool IsFractionsVisible => !IsEerSwitchVisible;

        public bool IsEerSwitchVisible => CameraModel.CommercialName == JalsaFen.VallaRex.Constants.CommercialNameFalconC;

        public bool EerSwitchEnabled => CameraModel.Mode == DirectDetectionCameraMode.Integrating;

        public bool IsEerSelected
        {
            get => SelectedFractions == FractionsEnum.Eer;
            set
            {
                // On a camera that is not a Falcon C the setter does nothing, so a binding cannot
                // change the fraction selection through this property.
                if(!IsEerSwitchVisible)
                    return;

                // Turning the switch off selects None, not the fraction type chosen before.
                SelectedFractions = value ? FractionsEnum.Eer : FractionsEnum.None;
            }
        }

        public string EerAvailableMessage 
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        private void SubscribeToEvents()
        {
            CameraModel.FractionTypeChanged += OnFractionTypeChanged;
            CameraModel.CameraModelLoaded += OnCameraModelOnLoaded;
            CameraModel.DirectDetectionCameraModeChanged += OnModeChanged;
        }

        private void UnsubscribeFromEvents()
        {
            CameraModel.FractionTypeChanged -= OnFractionTypeChanged;
            CameraModel.CameraModelLoaded -= OnCameraModelOnLoaded;
            CameraModel.DirectDetectionCameraModeChanged -= OnModeChanged;
        }

        private void OnFractionTypeChanged(object sender, EventArgs<FractionsEnum> e)
        {
            if (!IsEerSwitchVisible)
                return;

            RaisePropertyChanged(nameof(IsEerSelected));
        }

        private void OnModeChanged(object sender, EventArgs<DirectDetectionCameraMode> e)
        {
            FalconC_NotifyInNotSupportedMode();
            RefreshAvailableFractions();
            RaisePropertyChanged("EerSwitchEnabled");
        }

        private void OnCameraModelOnLoaded(object sender, System.EventArgs args)
        {
            RefreshAvailableFractions();
            RaisePropertyChanged(nameof(IsCameraModeVisible));
            RaisePropertyChanged(nameof(IsFractionsVisible));
            RaisePropertyChanged(nameof(IsEerSwitchVisible));
        }

        private void FalconC_NotifyInNotSupportedMode()
        {
            if (!IsEerSwitchVisible)
                return;

            // The tooltip and the notification appear only in linear mode when fractions are
            // allowed. Any other mode or state clears the tooltip, while a camera that is not a
            // Falcon C leaves it untouched.
            if (CameraModel.Mode == DirectDetectionCameraMode.Linear && CameraModel.FractionsAllowed)
            {
                EerAvailableMessage = Resources.EER_Available_Message_Tooltip;
                StatusUpdateService.ReportNotification(Resources.DMPIsLimitedInLinearMode);
            }
            else
                EerAvailableMessage = null;
        }

        private void RefreshAvailableFractions()
        {
            // A fresh collection is built from the model each time and announced by name, instead
            // of the existing collection being edited.
            _availableFractions = new ObservableCollection<FractionsEnum>(CameraModel.AvailableFractionsType);

            // EER is removed in linear mode, which matches EerSwitchEnabled being true only in
            // integrating mode.
            if (CameraModel.Mode == DirectDetectionCameraMode.Linear)
                _availableFractions.Remove(FractionsEnum.Eer);

            RaisePropertyChanged("AvailableFractions");
        }
    }
}
