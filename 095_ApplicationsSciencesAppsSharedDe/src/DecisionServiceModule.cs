/*
 * Wires the decision service into the Unity container of a Prism module. Initialize registers the
 * configuration, switch and startup-check types as single instances, then resolves the
 * startup-check helper at once and, by its ShouldRealServiceBeUsed, registers either the proxy
 * factory with the live connection or the offline source as IDecisionServiceConnectionSource. The
 * choice is made once, when the module initializes.
 */
using Applications.SciencesAppsShared.DecisionService.Connection;
using Applications.SciencesAppsShared.DecisionService.Offline;
using Applications.SciencesAppsShared.DecisionService.StartupChecks;
using Applications.SciencesAppsShared.DecisionService.Switches;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Rendario.Applications.Common.Omp.Interface;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.DecisionService
{
    /// <summary>
    /// Registers the decision service: its configuration, start-up check, decision switch and the connection
    /// source, the real service when it is to be used, else the offline source.
    /// </summary>
    public class DecisionServiceModule : IModule
    {
        /// <summary>
        /// Configuration section path that UseRealDecisionServiceInOffline reads its flag from.
        /// </summary>
        private const string SettingsSection = "DecisionServiceSettingsGroup/DecisionServiceSettings";

        private IUnityContainer Container { get; }

        public DecisionServiceModule(IUnityContainer container)
        {
            Container = container.ThrowWhenNull(nameof(container));
        }

        /// <summary>
        /// Offline, the real service is used only when the settings ask for it.
        /// </summary>
        public static bool UseRealDecisionServiceInOffline(IConfigHelper configHelper)
        {
            // A null from GetBoolFromConfig falls back to false, so the real service stays off
            // offline unless the setting is true.
            return configHelper.GetBoolFromConfig(SettingsSection, nameof(UseRealDecisionServiceInOffline)) ?? false;
        }

        public void Initialize()
        {
            Container.RegisterType<IDecisionServiceConfigProvider, DecisionServiceConfigProvider>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IDecisionProviderSwitch, DecisionProviderSwitch>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IDecisionServiceStartupCheckHelper, DecisionServiceStartupCheckHelper>(new ContainerControlledLifetimeManager());
            Container.RegisterType<DecisionServiceStartupCheck>(new ContainerControlledLifetimeManager());

            // The helper's registration above must come before this Resolve; with
            // ContainerControlledLifetimeManager the instance created here is the one every later
            // resolve returns.
            if (Container.Resolve<IDecisionServiceStartupCheckHelper>().ShouldRealServiceBeUsed)
            {
                // The proxy factory is in the container only on this branch.
                Container.RegisterType<IDecisionServiceProxyFactory, DecisionServiceProxyFactory>(new ContainerControlledLifetimeManager());
                Container.RegisterType<IDecisionServiceConnectionSource, DecisionServiceConnection>(new ContainerControlledLifetimeManager());
            }
            else
            {
                Container.RegisterType<IDecisionServiceConnectionSource, OfflineDecisionServiceConnectionSource>(new ContainerControlledLifetimeManager());
            }
        }
    }
}
