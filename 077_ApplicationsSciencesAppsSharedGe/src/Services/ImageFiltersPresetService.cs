/*
 * Tracks which image filter preset is active in a module configuration service and lets a view
 * switch presets by key. Setting SelectedImageFiltersPreset persists the current configuration,
 * loads the chosen one and raises PresetChanged. Configuration changes reported by the service are
 * routed back through that same setter. Dispose detaches the handler from the service's event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Rendario;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    public sealed class ImageFiltersPresetService<TImageFiltersSettings>
        : IImageFiltersPresetService, IDisposable
        where TImageFiltersSettings : ImageFiltersSettings
    {
        public ImageFiltersPresetService([NotNull] IModuleConfigurationService<TImageFiltersSettings> moduleConfigurationService)
        {
            ModuleConfigurationService = moduleConfigurationService;
            ModuleConfigurationService.ConfigurationChanged += ModuleConfigurationService_ConfigurationChanged;
        }

        public event EventHandler PresetChanged;

        public string SelectedImageFiltersPreset
        {
            get => ModuleConfigurationService.CurrentKey;
            set
            {
                // Null, empty or already-current keys return early, so nothing is persisted or
                // loaded and no event fires. This also makes the change handler do nothing when
                // the service's current key is already the selected one.
                if (SelectedImageFiltersPreset == value
                    || string.IsNullOrEmpty(value))
                {
                    return;
                }

                LoadImageFiltersConfiguration(value);
                // PresetChanged is raised with null event arguments.
                PresetChanged?.Invoke(this, null);
            }
        }

        /// <summary>
        /// Maps each available key to its display name, falling back to the key itself when the
        /// name is null or empty. ToDictionary throws if the service lists the same key twice.
        /// </summary>
        public IDictionary<string, string> ImageFiltersPresets()
        {
            return ModuleConfigurationService.GetAvailableItems()
                .Select(x => new
                {
                    x,
                    displayName = string.IsNullOrEmpty(ModuleConfigurationService.Get(x).DisplayName) ? x : ModuleConfigurationService.Get(x).DisplayName
                })
                .ToDictionary(a => a.x, a => a.displayName);
        }

        public void Dispose()
        {
            ModuleConfigurationService.ConfigurationChanged -= ModuleConfigurationService_ConfigurationChanged;
        }

        private IModuleConfigurationService<TImageFiltersSettings> ModuleConfigurationService { get; }

        private void ModuleConfigurationService_ConfigurationChanged(
            object sender,
            EventArgs<TImageFiltersSettings> e)
        {
            SelectActiveImageFiltersPreset();
        }

        private void SelectActiveImageFiltersPreset()
        {
            SelectedImageFiltersPreset = ModuleConfigurationService.Current.Key;
        }

        private void LoadImageFiltersConfiguration(string presetImageFiltersKey)
        {
            // The outgoing configuration is saved before the new key is loaded.
            ModuleConfigurationService.Persist();

            if (!string.IsNullOrEmpty(presetImageFiltersKey))
            {
                ModuleConfigurationService.Load(presetImageFiltersKey);
            }
        }
    }
}
