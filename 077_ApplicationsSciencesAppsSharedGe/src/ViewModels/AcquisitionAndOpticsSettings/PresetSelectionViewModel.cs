/*
 * Shows the microscope configuration's presets and lets the user change the current one. Both
 * Presets and SelectedPreset are read from the repository on every access, so nothing is cached
 * here. Setting a new preset passes its key to the configuration service's Load. The repository's
 * preset-change event raises the property change that makes the view read the selection again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    /// <summary>
    /// The presets by key with their display names, and the one being edited: selecting a preset makes it the current
    /// one of the microscope configuration, and a preset made current elsewhere is shown selected.
    /// </summary>
    public class PresetSelectionViewModel : ViewModelBase
    {
        private IMicroscopeConfigRepository ConfigRepository { get; }

        private IModuleConfigurationService<MicroscopeSettings> Configuration { get; }

        public PresetSelectionViewModel(SynchronizationContext synchronizationContext, IMicroscopeConfigRepository configRepository,
            IModuleConfigurationService<MicroscopeSettings> configuration)
            : base(synchronizationContext)
        {
            ConfigRepository = configRepository.ThrowWhenNull(nameof(configRepository));
            Configuration = configuration.ThrowWhenNull(nameof(configuration));
            // Passes DisposableAction both the subscription and its reverse, so removing the
            // handler stays paired with adding it.
            DisposableAction(ConfigRepository, r => r.CurrentPresetChanged += OnCurrentPresetChanged, r => r.CurrentPresetChanged -= OnCurrentPresetChanged);
        }

        public IDictionary<string, string> Presets => ConfigRepository.GetAvailablePresets();

        public string SelectedPreset
        {
            get => ConfigRepository.GetCurrentPreset();
            set
            {
                // A null value, or the preset that is already current, does nothing, so no reload
                // happens.
                if (value == null || value == ConfigRepository.GetCurrentPreset())
                {
                    return;
                }

                // No property change is raised here; only OnCurrentPresetChanged raises one.
                Configuration.Load(value);
            }
        }

        private void OnCurrentPresetChanged(object sender, string e)
        {
            // The preset string the event carries is not used; the getter reads the current preset
            // from the repository again.
            RaisePropertyChanged(nameof(SelectedPreset));
        }
    }
}
