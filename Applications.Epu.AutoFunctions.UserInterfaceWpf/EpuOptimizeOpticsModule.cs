/*
 * Prism module that only registers types: the Unity container taken at construction is filled when
 * Initialize runs, each mapping held by ContainerControlledLifetimeManager so that every resolve
 * from this container shares one instance.
 */
using System;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizeOptics;
using Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.ViewModels.OptimizeOpticsAutoFunction;
using Microsoft.Practices.Unity;
using Prism.Modularity;

namespace Applications.Epu.AutoFunctions.UserInterfaceWpf
{
    /// <summary>
    /// The optics optimization: EPU's preset names for it (<see cref="EpuOptimizeOpticsParameters"/>), its gain
    /// reference acquisition, task and task view model, one each.
    /// </summary>
    public class EpuOptimizeOpticsModule : IModule
    {
        private IUnityContainer Container { get; }

        public EpuOptimizeOpticsModule(IUnityContainer container)
        {
            // A missing container fails here, at construction, not later inside Initialize.
            Container = container ?? throw new ArgumentNullException(nameof(container));
        }

        public void Initialize()
        {
            // Anything that resolves IOptimizeOpticsParameters gets EPU's preset names.
            Container.RegisterType<IOptimizeOpticsParameters, EpuOptimizeOpticsParameters>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IGainReferenceAcquisition, GainReferenceAcquisition>(new ContainerControlledLifetimeManager());
            // Unity would build a new unregistered concrete type on each resolve; registering it
            // here makes the task and its view model singletons.
            Container.RegisterType<OptimizeOpticsAutoFunctionTask>(new ContainerControlledLifetimeManager());
            Container.RegisterType<OptimizeOpticsAutoFunctionTaskViewModel>(new ContainerControlledLifetimeManager());
        }
    }
}
