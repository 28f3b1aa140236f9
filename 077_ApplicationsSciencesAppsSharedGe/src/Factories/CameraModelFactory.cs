namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories
{
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings;
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Utilities;
    using Applications.SciencesAppsShared.Types.MicroscopeConfig;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Services;
    using Rendario.Applications.Common.Omp.Interface.Interface;
    using System;
    using JalsaFen.Core.Utilities.Extensions;

    /// <inheritdoc />
    public class CameraModelFactory : ICameraModelFactory
    {
        /// <summary>
        /// This is the only dependency that is not readonly, but it is still assigned only in the
        /// constructor.
        /// </summary>
        private IMicroscopeService microscopeService;
        private readonly IMicroscopeConfigRepository microscopeConfigRepository;
        private readonly IStatusUpdateService statusUpdateService;
        private readonly IFractionCalculator fractionCalculator;
        private readonly IFalconECRevisorService falconEcRevisorService;
        private readonly ICetaExposureTimeRevisorService cetaExposureTimeRevisorService;
        private readonly ICetaFRevisorService cetaFRevisorService;
        private readonly IConfigHelper configHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraModelFactory" /> class.
        /// </summary>
        /// <param name="microscopeService">
        /// Represents OMP interface to know whether the application is running in a simulated environment or connected to a real microscope.</param>
        /// <param name="microscopeConfigRepository">Represents the microscope configurations</param>
        /// <param name="statusUpdateService">Updates the status in the status bar</param>
        /// <param name="fractionCalculator">Calculates the number of fractions and exposure time needed for FalconECCamera acquisitions.</param>
        /// <param name="falconEcRevisorService">Updates the value of the total exposure time of the Falcon EC camera when the user introduces an incorrect exposure time or number of fractions </param>
        /// <param name="cetaExposureTimeRevisorService">Updates the value of the exposure time of the Ceta camera when the user introduces an incorrect value </param>
        /// <param name="cetaFRevisorService">Updates the value of the total exposure time of the CetaF camera when the user introduces an incorrect exposure time or number of fractions </param>
        /// <param name="configHelper">To retrieve models and gain ranges from scopeConfig.xml</param>
        public CameraModelFactory(
            IMicroscopeService microscopeService,
            IMicroscopeConfigRepository microscopeConfigRepository,
            IStatusUpdateService statusUpdateService,
            IFractionCalculator fractionCalculator,
            IFalconECRevisorService falconEcRevisorService,
            ICetaExposureTimeRevisorService cetaExposureTimeRevisorService,
            ICetaFRevisorService cetaFRevisorService,
            IConfigHelper configHelper)
        {
            // Every dependency is checked here so that a missing registration fails when the
            // factory is built and not on the first camera that is created.
            this.microscopeService = microscopeService.ThrowWhenNull(nameof(microscopeService));
            this.microscopeConfigRepository = microscopeConfigRepository.ThrowWhenNull(nameof(microscopeConfigRepository));
            this.statusUpdateService = statusUpdateService.ThrowWhenNull(nameof(statusUpdateService));
            this.fractionCalculator = fractionCalculator.ThrowWhenNull(nameof(fractionCalculator));
            this.falconEcRevisorService = falconEcRevisorService.ThrowWhenNull(nameof(falconEcRevisorService));
            this.cetaExposureTimeRevisorService = cetaExposureTimeRevisorService.ThrowWhenNull(nameof(cetaExposureTimeRevisorService));
            this.cetaFRevisorService = cetaFRevisorService.ThrowWhenNull(nameof(cetaFRevisorService));
            this.configHelper = configHelper.ThrowWhenNull(nameof(configHelper));
        }

        /// <inheritdoc />
        public ICamera CreateCameraModel(ICameraDetector cameraDetector)
        {
            // Cases are tested top to bottom, so each specific detector interface must stay above
            // the general ICameraDetector case; moving that case up would turn every detector into
            // a DefaultCameraModel.
            switch (cameraDetector)
            {
                case ICetaCameraDetector ceta:
                    return new CetaCameraModel(ceta, microscopeConfigRepository, microscopeService, statusUpdateService, cetaExposureTimeRevisorService);
                // The interface name is written in full here, so this case matches only that
                // interface even if another namespace has one with the same short name.
                case Rendario.Applications.Common.Omp.Interface.ICetaFCameraDetector cetaF:
                    return new CetaFCameraModel(cetaF, fractionCalculator, cetaFRevisorService, microscopeConfigRepository, microscopeService, statusUpdateService, configHelper);
                case IFalconECCameraDetector falconEC:
                    return new FalconECCameraModel(falconEC, fractionCalculator, falconEcRevisorService, microscopeConfigRepository, microscopeService, statusUpdateService);
                case IBioQuantumCameraDetector bioQuantum:
                    return new BioQuantumCameraModel(bioQuantum, fractionCalculator, microscopeConfigRepository, microscopeService, statusUpdateService);
                // Any detector that matches no case above gets the default model, so a new
                // detector type needs its own case placed above this one.
                case ICameraDetector camera:
                    return new DefaultCameraModel(camera, microscopeConfigRepository, microscopeService, statusUpdateService);
            }

            // This line is reached only when cameraDetector is null, because a type pattern never
            // matches null and every non-null detector matches the last case.
            throw new ArgumentNullException("Null reference for CameraDetector");
        }
    }
}
