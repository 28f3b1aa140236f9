/*
 * Shows and measures the dose rate for a fractionating camera and keeps a dose information model
 * in step with it. A measurement arrives either from the measure command, which asks the dose-rate
 * service for the camera detector's rate, or from the service's broadcast updates filtered by
 * camera name. Both paths set MeasuredDoseRateValue, whose post-action writes the value back to
 * the camera model and recalculates dose information. Mode changes, model reloads and optics
 * changes are watched through handlers that are subscribed in the constructor and removed on
 * disposal.
 */
using System;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.SciencesAppsShared.Types.Services;
using Rendario;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Services.Options;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public class DoseRateViewModel : ViewModelBase
    {
        private IDoseRateService DoseRateService { get; }

        private ITFSFractionatingCamera CameraModel { get; }

        private IDoseInformationBoundaryValueCalculator DoseInformationBoundaryValueCalculator { get; }
        private IInstrumentLockService InstrumentLockService { get; }
        private IOpticsSettingsService OpticsSettingsService { get; }
        private IMicroscopeConfigRepository ConfigRepository { get; }

        public DoseRateViewModel(SynchronizationContext synchronizationContext,
                                 IDoseRateService doseRateService,
                                 ITFSFractionatingCamera cameraModel,
                                 IDoseInformationBoundaryValueCalculator doseInformationBoundaryValueCalculator,
                                 IInstrumentLockService instrumentLockService,
                                 IOpticsSettingsService opticsSettingsService,
                                 IMicroscopeConfigRepository configRepository)
            : base(synchronizationContext)
        {
            DoseRateService = doseRateService.ThrowWhenNull($"{nameof(DoseRateService)}");
            CameraModel = cameraModel;
            DoseInformationBoundaryValueCalculator = doseInformationBoundaryValueCalculator.ThrowWhenNull($"{nameof(DoseInformationBoundaryValueCalculator)}");
            InstrumentLockService = instrumentLockService.ThrowWhenNull($"{nameof(InstrumentLockService)}");
            OpticsSettingsService = opticsSettingsService.ThrowWhenNull($"{nameof(OpticsSettingsService)}");
            ConfigRepository = configRepository.ThrowWhenNull($"{nameof(ConfigRepository)}");
            // The result is assigned through the property setter, so a command measurement is
            // stored and processed by the same post-action as event-driven values. WithLockService
            // ties the command to the instrument lock service.
            MeasureDoseCommand = CreateCommand(async () =>
                    {
                        MeasuredDoseRateValue = await DoseRateService.MeasureDoseRateAsync(CameraModel.CameraDetector);
                    })
                .WithLockService(instrumentLockService);

            // SubscribeToEvents and UnsubscribeFromEvents must list the same four handlers, so
            // that disposal removes everything added here.
            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
        }

        private void SubscribeToEvents()
        {
            CameraModel.DirectDetectionCameraModeChanged += OnCameraModeChanged;
            CameraModel.CameraModelLoaded += OnCameraModelLoaded;
            OpticsSettingsService.OpticsModified += OnOpticsModified;

            DoseRateService.MeasuredDoseRateUpdated += OnMeasuredDoseRateUpdated;
        }

        private void UnsubscribeFromEvents()
        {
            CameraModel.DirectDetectionCameraModeChanged -= OnCameraModeChanged;
            CameraModel.CameraModelLoaded -= OnCameraModelLoaded;
            OpticsSettingsService.OpticsModified -= OnOpticsModified;
            DoseRateService.MeasuredDoseRateUpdated -= OnMeasuredDoseRateUpdated;
        }

        public MeasuredDoseRateValue MeasuredDoseRateValue
        {
            // GetProperty is given the camera model's stored measurement as its source. Before any
            // set, the view therefore shows the rate the model already holds.
            get => GetProperty(() => CameraModel.MeasuredDoseRate);
            // The post-action passes the new value on, and it is the step that pushes each
            // measurement into the camera model.
            set => SetProperty(value,
                               postAction: args => OnMeasuredDoseRateValueUpdated(args.New));
        }

        public DoseInformationDataModel DoseInformationDataModel
        {
            // The default model is filled from the current detector and mode rather than left
            // empty.
            get => GetProperty(GetDefaultDoseInformationDataModel);
            set => SetProperty(value);
        }

        public IAsyncRelayCommand MeasureDoseCommand { get; }

        private void OnCameraModeChanged(object sender, EventArgs<DirectDetectionCameraMode> e) 
        {
            // Dose information is recalculated on a mode change only once a measurement exists,
            // and it uses the new mode from the event data rather than CameraModel.Mode.
            if (MeasuredDoseRateValue != null)
            {
                DoseInformationBoundaryValueCalculator.UpdateDoseInformation(DoseInformationDataModel, CameraModel.CameraDetector,
                                                                             e.Data);
            }
        }

        private DoseInformationDataModel GetDefaultDoseInformationDataModel()
        {
            var defaultDoseInformationDataModel = new DoseInformationDataModel();
            DoseInformationBoundaryValueCalculator.UpdateDoseInformation(defaultDoseInformationDataModel, CameraModel.CameraDetector, 
                                                                         CameraModel.Mode);
            return defaultDoseInformationDataModel;
        }

        private void OnMeasuredDoseRateValueUpdated(MeasuredDoseRateValue measuredDoseRateValue)
        {
            // The camera model is updated before the dose information is recalculated for the
            // current detector and mode.
            CameraModel.UpdateMeasuredDoseRateValue(measuredDoseRateValue);
            DoseInformationBoundaryValueCalculator.UpdateDoseInformation(DoseInformationDataModel, CameraModel.CameraDetector, CameraModel.Mode);
        }

        private void OnCameraModelLoaded(object sender, System.EventArgs e)
        {
            // A reloaded model can change every source at once, so all bindings are refreshed
            // together instead of one by one.
            RaiseAllPropertiesChanged();
        }

        private void OnOpticsModified(object sender, System.EventArgs e)
        {
            // On any optics change the configured direct detection camera option is read. Only
            // NotAvailable clears the measurement, and otherwise nothing changes.
            var isDdCameraNotAvailable = ConfigRepository.GetMicroscopeSetting<DirectDetectionCameraOption>(MicroscopeConfigPropertyKeys.OptionsDdCameraOption) == DirectDetectionCameraOption.NotAvailable;

            if (isDdCameraNotAvailable)
            {
                // Clearing goes through the setter, so the same post-action that stores
                // measurements runs for this change too.
                MeasuredDoseRateValue = null;
            }
        }

        private void OnMeasuredDoseRateUpdated(object sender, MeasuredDoseRateValue e)
        {
            // Ignore events that do not pertain to current camera            
            if (e == null || e.CameraName != CameraModel.Name)
            {
                return;
            }

            MeasuredDoseRateValue = e;
        }
    }
}
