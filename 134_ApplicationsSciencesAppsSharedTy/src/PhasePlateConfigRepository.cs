using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Types
{
    /// <summary>
    /// The phase plate's settings over the module's configuration: the activation time and whether the activation is
    /// accelerated. The activation screen sets them and never saves them, so each change is written to the file at once.
    /// </summary>
    public class PhasePlateConfigRepository : ConfigRepository<PhasePlateSettings>, IPhasePlateConfigRepository
    {
        protected override IDictionary<string, (Func<PhasePlateSettings, object> Get, Action<PhasePlateSettings, object> Set)> Accessors { get; } =
            new Dictionary<string, (Func<PhasePlateSettings, object>, Action<PhasePlateSettings, object>)>
            {
                [MicroscopeConfigPropertyKeys.ConditionPhasePlateSettingsActivationTimeInSeconds] = (s => s.ActivationTimeInSeconds, (s, v) => s.ActivationTimeInSeconds = (int)v),
                [MicroscopeConfigPropertyKeys.ConditionPhasePlateSettingsIsAccelerateEnabled] = (s => s.IsAccelerateEnabled, (s, v) => s.IsAccelerateEnabled = (bool)v),
            };

        public PhasePlateConfigRepository(IModuleConfigurationService<PhasePlateSettings> configuration) : base(configuration)
        {
            SettingChanged += (s, e) => Save();
        }
    }
}
