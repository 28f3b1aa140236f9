/*
 * Wraps a camera model of type T for binding, exposing its name, binning, readout and exposure
 * settings. It also asks the input options service where each setting's input is placed.
 * Placements are fetched lazily, cached in nullable fields and dropped again by Refresh, which
 * re-raises every property. Reload also clears validation errors and the stored exposure time, and
 * it runs whenever the model raises CameraModelLoaded. Edits are forwarded to the model's Handle
 * methods, with exposure time forwarded only after it passes the model's own validation. Camera
 * mode and integrated-image alignment are off in this base, and subclasses switch them on by
 * overriding the virtual members.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using JalsaFen.Core.Utilities.Dispose;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public abstract class CameraViewModelBase<T> : ValidatableViewModelWithPopupButton, ICameraViewModel<T>
        where T : class, ICamera
    {
        private readonly IMicroscopeSettingsInputOptionsService _inputOptionsService;

        /// <summary>
        /// Null means not fetched yet: each placement getter fills its field on first read, and
        /// Refresh resets all five fields.
        /// </summary>
        private PropertyInputPlacement? _binningPlacement;
        private PropertyInputPlacement? _readoutPlacement;
        private PropertyInputPlacement? _cameraModePlacement;
        private PropertyInputPlacement? _alignIntegratedImagePlacement;
        private PropertyInputPlacement? _fractionsPlacement;

        /// <summary>
        /// Empty unless a subclass supplies the modes it supports.
        /// </summary>
        public virtual IReadOnlyCollection<DirectDetectionCameraMode> CameraModeOptions { get; } = Array.Empty<DirectDetectionCameraMode>();

        protected override IReadOnlyCollection<string> ValidatableFieldsInPopup { get; } = Array.Empty<string>();

        protected CameraViewModelBase(SynchronizationContext synchronizationContext,
            T cameraModel,
            IMicroscopeSettingsInputOptionsService inputOptionsService) : base(synchronizationContext)
        {
            CameraModel = cameraModel;
            _inputOptionsService = inputOptionsService ?? throw new ArgumentNullException(nameof(inputOptionsService));

            // Hooks CameraModelLoaded now and unhooks it on dispose; the camera model itself is
            // disposed along with this view model.
            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
            OnDispose(() => DisposeUtils.TryDispose(CameraModel));
        }

        public T CameraModel { get; }

        /// <summary>
        /// True when either binning or readout is placed in the popup. For example, binning set to
        /// Popup with readout placed elsewhere still shows the button.
        /// </summary>
        public bool IsCameraSettingsPopupButtonVisible => BinningPlacement == PropertyInputPlacement.Popup ||
                                                          ReadoutPlacement == PropertyInputPlacement.Popup;

        public virtual bool IsExposureSettingsPopupButtonVisible => CameraModePlacement == PropertyInputPlacement.Popup ||
                                                                   AlignIntegratedImagePlacement == PropertyInputPlacement.Popup;

        public bool IsExposureSettingsPopupOpen
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public string CameraName => CameraModel.Name;

        public string CameraCommercialName => CameraModel.CommercialName;

        public IReadOnlyCollection<int> BinningOptions => CameraModel.BinningOptions;

        public int SelectedBinning
        {
            get => CameraModel.Binning;

            set
            {
                // SelectedReadout is raised as well, so a readout the model adjusts along with the
                // binning is re-read. The readout setter does the same for binning.
                CameraModel.HandleBinningChange(value);
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(SelectedReadout));
            }
        }

        public PropertyInputPlacement BinningPlacement => _binningPlacement ??=
            _inputOptionsService.GetPlacement(x => x.CameraBinning);

        public IReadOnlyCollection<CameraReadoutArea> ReadoutOptions => CameraModel.ReadoutOptions;

        public CameraReadoutArea? SelectedReadout
        {
            get => CameraModel.Readout;

            set
            {
                // A null readout, such as from a cleared selection, is ignored and the model keeps
                // its current readout.
                if (!value.HasValue)
                {
                    return;
                }

                CameraModel.HandleReadoutChange(value.Value);
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(SelectedBinning));
            }
        }

        public PropertyInputPlacement ReadoutPlacement => _readoutPlacement ??=
            _inputOptionsService.GetPlacement(x => x.CameraReadout);

        public IReadOnlyCollection<double> ExposureTimeOptions => CameraModel.ExpTimeValueList;

        public double ExposureTime
        {
            // Until a value is stored, or after ResetProperty, the getter falls back to the
            // model's exposure time.
            get => GetProperty(() => CameraModel.ExposureTime);
            // The value is stored first, then validated and handed to the model in
            // OnExposureTimeChanged.
            set { SetProperty(value, null, args => OnExposureTimeChanged(args.NewValue)); }
        }

        /// <summary>
        /// In this base the getter reports Unsupported and writes are ignored. Subclasses with
        /// camera modes override this together with IsCameraModeSupported.
        /// </summary>
        public virtual DirectDetectionCameraMode SelectedCameraMode
        {
            get => DirectDetectionCameraMode.Unsupported;
            set { }
        }

        public virtual bool IsCameraModeEnabled => true;

        public PropertyInputPlacement CameraModePlacement
        {
            get
            {
                // An unsupported mode reports NotApplicable without asking the service and without
                // filling the cache.
                if (!IsCameraModeSupported)
                {
                    return PropertyInputPlacement.NotApplicable;
                }

                return _cameraModePlacement ??= _inputOptionsService.GetPlacement(x => x.CameraMode);
            }
        }

        public virtual bool IsAlignIntegratedImageChecked
        {
            get => false;
            set { }
        }

        public virtual bool IsAlignIntegratedImageEnabled => true;

        public PropertyInputPlacement AlignIntegratedImagePlacement
        {
            get
            {
                if (!IsAlignIntegratedImageSupported)
                {
                    return PropertyInputPlacement.NotApplicable;
                }

                return _alignIntegratedImagePlacement ??= _inputOptionsService.GetPlacement(x => x.CameraAlign);
            }
        }

        public bool SupportFractionation => CameraModel.SupportFractionation;

        protected virtual bool IsCameraModeSupported => false;

        protected virtual bool IsAlignIntegratedImageSupported => false;

        /// <summary>
        /// Protected for use by subclasses; it is cached and reset like the other placements.
        /// </summary>
        protected PropertyInputPlacement FractionsPlacement => _fractionsPlacement ??=
            _inputOptionsService.GetPlacement(x => x.CameraFractions);

        public override string ToString()
        {
            return CameraCommercialName;
        }

        public virtual void Reload()
        {
            // Clears errors and drops the stored exposure time so the getter reads the model's
            // value again. Refresh then re-fetches placements and re-raises every property.
            ClearAllErrors();
            ResetProperty(nameof(ExposureTime));
            Refresh();
        }

        public void Refresh()
        {
            _binningPlacement = null;
            _readoutPlacement = null;
            _cameraModePlacement = null;
            _alignIntegratedImagePlacement = null;
            _fractionsPlacement = null;
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Stores a new exposure time with no callbacks, so unlike the setter it neither validates
        /// the value nor calls the model.
        /// </summary>
        protected void UpdateExposureTime(double newExposureTime)
        {
            SetProperty(newExposureTime, null, null, nameof(ExposureTime));
        }

        private void OnExposureTimeChanged(double exposureTime)
        {
            // An out-of-range value stays stored with an error and is not sent to the model, while
            // a valid value is passed on. ExposureTime is raised in both cases.
            if (ValidateProperty(nameof(ExposureTime), () => CameraModel.ValidateExposureTime(exposureTime),
                Resources.ZENVETOExposureSettingsViewModel_ValidateExposureTime_Value_not_in_range))
            {
                CameraModel.HandleExposureChange(exposureTime);
            }

            RaisePropertyChanged(nameof(ExposureTime));
        }

        private void CameraModel_CameraModelLoaded(object sender, EventArgs e)
        {
            Reload();
        }

        public override void ClosePopup()
        {
            // Closes the exposure settings popup too, before the base closes its own.
            IsExposureSettingsPopupOpen = false;
            base.ClosePopup();
        }

        private void SubscribeToEvents()
        {
            CameraModel.CameraModelLoaded += CameraModel_CameraModelLoaded;
        }

        private void UnsubscribeFromEvents()
        {
            // Skips unsubscribing when no camera model was given.
            if (CameraModel != null)
            {
                CameraModel.CameraModelLoaded -= CameraModel_CameraModelLoaded;
            }
        }
    }
}
