using System;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Microsoft.Practices.Unity;
using Prism.Modularity;

namespace Applications.Epu.GeneralTem.UserInterfaceWpf
{
    /// <summary>
    /// The general TEM services that EPU's screens use, one each: camera, dose rate, the cameras' settings revisors,
    /// the I0 preset and the projection mode switch.
    /// </summary>
    public class GeneralTemModule : IModule
    {
        private IUnityContainer Container { get; }

        public GeneralTemModule(IUnityContainer container)
        {
            Container = container ?? throw new ArgumentNullException(nameof(container));
        }

        public void Initialize()
        {
            Container.RegisterType<ICameraService, CameraService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IDoseRateService, DoseRateService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ICetaExposureTimeRevisorService, CetaExposureTimeRevisorService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ICetaFRevisorService, CetaFRevisorService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IFalconECRevisorService, FalconECRevisorService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<II0PresetService, I0PresetService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IProjectionModeSwitchRunner, ProjectionModeSwitchRunner>(new ContainerControlledLifetimeManager());
        }
    }
}
