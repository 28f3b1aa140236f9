/*
 * Builds the view model that matches the runtime type of a camera model and pairs it with the
 * caller's synchronization context. The services the view models need are injected once through
 * the constructor. The same instances are passed to every view model this factory creates. Each
 * model type takes a different subset: the CetaF and FalconEC view models receive most of them,
 * while the others receive only the input options service.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories
{
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings;
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings;
    using Applications.SciencesAppsShared.Types.MicroscopeConfig;
    using Applications.SciencesAppsShared.Types.Services;
    using Rendario.Applications.Common.Services;
    using System;
    using System.Threading;
    using JalsaFen.Core.Utilities.Extensions;

    /// <inheritdoc />
    public class CameraViewModelFactory : ICameraViewModelFactory
    {
        /// <summary>
        /// _statusUpdateService is passed only to FalconECCameraViewModel. The dose, instrument
        /// lock, optics and configuration services go only to the CetaF and FalconEC view models.
        /// </summary>
        private readonly IMicroscopeConfigRepository _configRepository;
        private readonly IDoseRateService _doseRateService;
        private readonly IDoseInformationBoundaryValueCalculator _doseInformationBoundaryValueCalculator;
        private readonly IInstrumentLockService _instrumentLockService;
        private readonly IOpticsSettingsService _opticsSettingsService;
        private readonly IMicroscopeSettingsInputOptionsService _inputOptionsService;
        private readonly IStatusUpdateService _statusUpdateService;

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraViewModelFactory" /> class.
        /// </summary>
        /// <param name="configRepository">Repository that manages the application microscope configuration.</param>
        /// <param name="doseRateService">Service that estimates the random enhanced and low-dose.</param>
        /// <param name="doseInformationBoundaryValueCalculator">Boundary value calculator for some doses that should be between the random (and its calculations) and low dose.</param>
        /// <param name="instrumentLockService">Allows the application to take control of the TEM instrument. </param>
        /// <param name="opticsSettingsService">Service that synchronizes the optics settings configuration with the microscope.</param>
        /// <param name="inputOptionsService">Manages the microscope options.</param>
        /// <param name="statusUpdateService">Service to update status bar</param>
        public CameraViewModelFactory(
            IMicroscopeConfigRepository configRepository,
            IDoseRateService doseRateService,
            IDoseInformationBoundaryValueCalculator doseInformationBoundaryValueCalculator,
            IInstrumentLockService instrumentLockService,
            IOpticsSettingsService opticsSettingsService,
            IMicroscopeSettingsInputOptionsService inputOptionsService,
            IStatusUpdateService statusUpdateService)
        {
            // The constructor stores whatever ThrowWhenNull returns for each argument. Because the
            // fields are readonly, the set of services cannot change after construction.
            _configRepository = configRepository.ThrowWhenNull(nameof(configRepository));
            _doseRateService = doseRateService.ThrowWhenNull(nameof(doseRateService));
            _doseInformationBoundaryValueCalculator =
                doseInformationBoundaryValueCalculator.ThrowWhenNull(nameof(doseInformationBoundaryValueCalculator));
            _instrumentLockService = instrumentLockService.ThrowWhenNull(nameof(instrumentLockService));
            _opticsSettingsService = opticsSettingsService.ThrowWhenNull(nameof(opticsSettingsService));
            _inputOptionsService = inputOptionsService.ThrowWhenNull(nameof(inputOptionsService));
            _statusUpdateService =
                statusUpdateService.ThrowWhenNull(nameof(statusUpdateService));
        }

        /// <inheritdoc />
        public ICameraViewModel<ICamera> CreateCameraViewModel(SynchronizationContext synchronizationContext, ICamera cameraModel)
        {
            // Cases are tried in order against the runtime type of cameraModel. A null cameraModel
            // matches none of the type patterns, so it ends in the default case.
            switch (cameraModel)
            {
                case CetaCameraModel ceta:
                    // The Ceta, BioQuantum and default view models take only the context, the
                    // model and the input options service.
                    return new CetaCameraViewModel(synchronizationContext, ceta, _inputOptionsService);
                case CetaFCameraModel cetaF:
                    // The CetaF view model gets every stored service except _statusUpdateService.
                    return new CetaFCameraViewModel(synchronizationContext, cetaF, _configRepository, _doseRateService, _doseInformationBoundaryValueCalculator, _instrumentLockService, _opticsSettingsService, _inputOptionsService);
                case FalconECCameraModel falconEC:
                    // FalconEC is the only view model that receives all seven stored services.
                    return new FalconECCameraViewModel(synchronizationContext, falconEC, _configRepository, _doseRateService, _doseInformationBoundaryValueCalculator, _instrumentLockService, _opticsSettingsService, _inputOptionsService, _statusUpdateService);
                case BioQuantumCameraModel bioQuantum:
                    return new BioQuantumCameraViewModel(synchronizationContext, bioQuantum, _inputOptionsService);
                case DefaultCameraModel defaultCamera:
                    return new DefaultCameraViewModel(synchronizationContext, defaultCamera, _inputOptionsService);

                // Reached both for null and for any ICamera implementation not matched above. Both
                // cases throw ArgumentNullException with the same message, so a new camera model
                // type needs its own case here to get a view model.
                default:
                    throw new ArgumentNullException("CameraViewModel can not be created with null cameraModel");
            }
        }
    }
}
