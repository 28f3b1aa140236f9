/*
 * Reads the decision service flag and URL once, at construction, from one config section. A blank
 * URL forces the flag off, so IsEnabled is true only when both are set.
 */
using Rendario.Applications.Common.Omp.Interface;
using System;

namespace Applications.SciencesAppsShared.DecisionService.Connection
{
    public class DecisionServiceConfigProvider : IDecisionServiceConfigProvider
    {
        private IConfigHelper ConfigHelper { get; }
        public bool IsEnabled { get; private set; }
        public string ServiceUri { get; private set; }

        public DecisionServiceConfigProvider(IConfigHelper configHelper)
        {
            ConfigHelper = configHelper ?? throw new ArgumentNullException(nameof(configHelper));

            CheckDecisionServiceStatus();
            // Runs after the flag is read. In the reverse order, the config flag would overwrite
            // the disable caused by a blank URL.
            GetServiceUri();
        }

        private void CheckDecisionServiceStatus()
        {
            // A null result, such as from an absent key, counts as disabled.
            IsEnabled = ConfigHelper.GetBoolFromConfig("DecisionServiceSettingsGroup/DecisionServiceSettings", "EnableDecisionService") ?? false;
        }

        private void GetServiceUri()
        {
            ServiceUri = ConfigHelper.GetStringFromConfig("DecisionServiceSettingsGroup/DecisionServiceSettings", "UrlDecisionService");
            if (string.IsNullOrWhiteSpace(ServiceUri))
            {
                IsEnabled = false;
            }
        }
    }
}
