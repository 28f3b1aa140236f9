/*
 * Decides whether the real decision service applies and probes it, serving the startup check. The
 * constructor builds a config provider from the injected config helper. ShouldRealServiceBeUsed
 * combines the provider's enabled flag with the offline state. The probe builds a token service, a
 * REST client and a proxy against the configured URI, then asks for the service version within ten
 * seconds. Availability is written to static connection state shared by the process.
 */
using Applications.SciencesAppsShared.DecisionService.Connection;
using Applications.SciencesAppsShared.Infrastructure.Common;
using DecisionService.Client;
using DecisionService.Infrastructure.Services;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using System;
using System.Threading.Tasks;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.DecisionService.StartupChecks
{
    public class DecisionServiceStartupCheckHelper : IDecisionServiceStartupCheckHelper
    {
        private IConfigHelper ConfigHelper { get; }
        private IDecisionServiceConfigProvider DecisionServiceConfigProvider { get; }

        public DecisionServiceStartupCheckHelper(IConfigHelper configHelper)
        {
            ConfigHelper = configHelper.ThrowWhenNull(nameof(configHelper));
            // The config provider is created here from the config helper rather than injected, so
            // both read the same configuration source.
            DecisionServiceConfigProvider = new DecisionServiceConfigProvider(ConfigHelper);
        }

        /// <summary>
        /// Disabled gives false. Enabled and online gives true. Enabled and offline gives true only
        /// when the module setting allows the real service offline.
        /// </summary>
        public bool ShouldRealServiceBeUsed => DecisionServiceConfigProvider.IsEnabled && (!OfflineApplicationHelper.IsOffline() || DecisionServiceModule.UseRealDecisionServiceInOffline(ConfigHelper));

        public async Task<bool> CheckDecisionServiceConnectionAsync()
        {
            // A new token service, client and proxy are built on every call, and none of them is
            // kept afterwards.
            var oAuthTokenService = new OAuthTokenService(DecisionServiceConfigProvider.ServiceUri);
            var restClientDecisionService = new RestClientDecisionService(oAuthTokenService);
            var realDecisionServiceProxy = new DecisionServiceProxy(restClientDecisionService, DecisionServiceConfigProvider.ServiceUri);
            try
            {
                var version = await realDecisionServiceProxy.GetServiceVersionAsync(TimeSpan.FromSeconds(10));

                // A version that is null, empty or whitespace counts as unreachable, just like an
                // exception.
                return !string.IsNullOrWhiteSpace(version);
            }
            catch (Exception e)
            {
                // The full exception text is logged as a warning and then swallowed, so the caller
                // sees only false.
                Log.Developer1.Warning($"{nameof(IDecisionServiceProxy)}.{nameof(IDecisionServiceProxy.GetServiceVersionAsync)} failed.{Environment.NewLine}{e}");
                return false;
            }
        }

        public void SetIsServiceAvailable(bool isServiceAvailable)
        {
            // Forwards to static state, so the value is visible process-wide and not only through
            // this instance.
            DecisionServiceConnection.SetIsServiceAvailable(isServiceAvailable);
        }
        
        private static ILogMessage Log { get; } = new LogMessage(nameof(DecisionServiceModule), typeof(DecisionServiceStartupCheckHelper));
    }
}
