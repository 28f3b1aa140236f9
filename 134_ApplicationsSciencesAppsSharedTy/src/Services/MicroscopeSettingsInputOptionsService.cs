/*
 * The service keeps two pieces of state in memory for its lifetime: an input-options object per
 * preset name, and the set of presets linked to the anchor. The anchor is worked out anew on each
 * call from the presets the configuration offers. Overloads without a preset name use the
 * configuration's current key at the moment of the call. Linking goes only through
 * SetOpticsSettingsLinked, which raises OpticsSettingsLinkedChanged only when the set actually
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Utilities;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Types.Services
{
    /// <summary>
    /// The input options of the presets of the microscope configuration: every input is on the ribbon, and the
    /// acquisition preset ("Data Acquisition", else "Exposure") is the anchor of the optics link and of the C2
    /// aperture; any other preset may link its optics to it. The links hold for the session.
    /// </summary>
    public class MicroscopeSettingsInputOptionsService : IMicroscopeSettingsInputOptionsService
    {
        /// <summary>
        /// Order matters: "Data Acquisition" is preferred over "Exposure". When neither exists,
        /// there is no anchor and nothing can be linked.
        /// </summary>
        private static readonly string[] AnchorPresetNames = { "Data Acquisition", "Exposure" };

        private readonly IModuleConfigurationService<MicroscopeSettings> _configuration;

        /// <summary>
        /// Created on the first GetPlacement for a preset and reused afterwards, so every caller
        /// sees and changes the same object.
        /// </summary>
        private readonly Dictionary<string, MicroscopeSettingsInputOptions> _inputOptions = new Dictionary<string, MicroscopeSettingsInputOptions>();

        /// <summary>
        /// Never pruned, so names of presets that have left the configuration stay in the set.
        /// GetPresetNamesWithLinkedOpticsSettings filters them out.
        /// </summary>
        private readonly HashSet<string> _linkedPresets = new HashSet<string>();

        public MicroscopeSettingsInputOptionsService(IModuleConfigurationService<MicroscopeSettings> configuration)
        {
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        public event EventHandler<OpticsSettingsLinkedChangedEventArgs> OpticsSettingsLinkedChanged;

        private string CurrentPreset => _configuration.CurrentKey;

        public PropertyInputPlacement GetPlacement(Func<MicroscopeSettingsInputOptions, PropertyInputPlacement> propertyExpression)
        {
            return GetPlacement(CurrentPreset, propertyExpression);
        }

        public PropertyInputPlacement GetPlacement(string presetName, Func<MicroscopeSettingsInputOptions, PropertyInputPlacement> propertyExpression)
        {
            // A null preset name is kept under the empty string, so null and "" share one options
            // object.
            if (!_inputOptions.TryGetValue(presetName ?? string.Empty, out var options))
            {
                options = _inputOptions[presetName ?? string.Empty] = new MicroscopeSettingsInputOptions();
            }

            return propertyExpression(options);
        }

        public bool IsC2ApertureAnchorPreset() => IsC2ApertureAnchorPreset(CurrentPreset);

        public bool IsC2ApertureAnchorPreset(string presetName) => presetName != null && presetName == GetC2ApertureAnchorPresetName();

        public string GetC2ApertureAnchorPresetName() => GetLinkAnchorPresetName();

        public bool CanLinkOpticsSettings() => CanLinkOpticsSettings(CurrentPreset);

        /// <summary>
        /// Refused when there is no anchor or when the preset is the anchor itself, so the anchor
        /// is never added to the link set.
        /// </summary>
        public bool CanLinkOpticsSettings(string presetName) => presetName != null && GetLinkAnchorPresetName() != null && !IsOpticsSettingsAnchorPreset(presetName);

        public bool IsOpticsSettingsAnchorPreset() => IsOpticsSettingsAnchorPreset(CurrentPreset);

        public bool IsOpticsSettingsAnchorPreset(string presetName) => presetName != null && presetName == GetLinkAnchorPresetName();

        /// <summary>
        /// The anchor counts as linked while any preset is linked to it.
        /// </summary>
        public bool IsOpticsSettingsLinked() => IsOpticsSettingsLinked(CurrentPreset);

        public bool IsOpticsSettingsLinked(string presetName)
        {
            // For example, with "Preview" linked, the anchor and "Preview" are linked, and any
            // other preset is not.
            return IsOpticsSettingsAnchorPreset(presetName) ? _linkedPresets.Count > 0 : presetName != null && _linkedPresets.Contains(presetName);
        }

        public void SetOpticsSettingsLinked(bool value) => SetOpticsSettingsLinked(CurrentPreset, value);

        public void SetOpticsSettingsLinked(string presetName, bool value)
        {
            if (!CanLinkOpticsSettings(presetName))
            {
                return;
            }

            // Add and Remove return false when nothing changes, so linking a preset twice raises
            // the event once.
            if (value ? _linkedPresets.Add(presetName) : _linkedPresets.Remove(presetName))
            {
                OpticsSettingsLinkedChanged?.Invoke(this, new OpticsSettingsLinkedChangedEventArgs(presetName, value));
            }
        }

        public IReadOnlyCollection<string> GetPresetNamesWithLinkedOpticsSettings(bool includeAnchorPreset)
        {
            // Follows the configuration's order and drops names that are no longer available.
            var names = _configuration.GetAvailableItems().Where(_linkedPresets.Contains).ToList();
            // The anchor is appended last and only when at least one preset is linked, since it is
            // never in the link set itself.
            if (includeAnchorPreset && names.Count > 0)
            {
                names.Add(GetLinkAnchorPresetName());
            }

            return names;
        }

        public string GetLinkAnchorPresetName()
        {
            var presets = _configuration.GetAvailableItems().ToList();
            // The order of AnchorPresetNames decides, not the configuration's order. For example,
            // with the presets ["Exposure", "Data Acquisition"], the anchor is "Data Acquisition".
            return AnchorPresetNames.FirstOrDefault(presets.Contains);
        }

        /// <summary>
        /// Null for an unlinked preset. For the anchor itself, this returns its own name while any
        /// preset is linked.
        /// </summary>
        public string GetLinkAnchorPresetName(string presetName) => IsOpticsSettingsLinked(presetName) ? GetLinkAnchorPresetName() : null;
    }
}
