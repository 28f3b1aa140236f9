using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Utilities;

using System;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.Types.Services
{
    public interface IMicroscopeSettingsInputOptionsService
    {
        /// <summary>
        /// Raised when the optics link of a preset changes.
        /// </summary>
        event EventHandler<OpticsSettingsLinkedChangedEventArgs> OpticsSettingsLinkedChanged;

        /// <summary>
        /// Get the PropertyInputPlacement for the current preset.
        /// </summary>
        /// <param name="propertyExpression">Expression to a MicroscopeSettingsInputOptions property.</param>
        /// <returns>The PropertyInputPlacement value.</returns>
        PropertyInputPlacement GetPlacement(Func<MicroscopeSettingsInputOptions, PropertyInputPlacement> propertyExpression);

        /// <summary>
        /// Get the PropertyInputPlacement for a specific preset.
        /// </summary>
        /// <param name="presetName">The preset name.</param>
        /// <param name="propertyExpression">Expression to a MicroscopeSettingsInputOptions property.</param>
        /// <returns>The PropertyInputPlacement value.</returns>
        PropertyInputPlacement GetPlacement(string presetName, Func<MicroscopeSettingsInputOptions, PropertyInputPlacement> propertyExpression);

        /// <summary>
        /// The overloads without a preset name ask about the current preset.
        /// </summary>
        bool IsC2ApertureAnchorPreset();

        bool IsC2ApertureAnchorPreset(string presetName);

        string GetC2ApertureAnchorPresetName();

        /// <summary>
        /// Tells whether this preset may link its optics settings.
        /// </summary>
        bool CanLinkOpticsSettings();

        bool CanLinkOpticsSettings(string presetName);

        bool IsOpticsSettingsAnchorPreset();

        bool IsOpticsSettingsAnchorPreset(string presetName);

        bool IsOpticsSettingsLinked();

        bool IsOpticsSettingsLinked(string presetName);

        void SetOpticsSettingsLinked(bool value);

        void SetOpticsSettingsLinked(string presetName, bool value);

        /// <summary>
        /// Set includeAnchorPreset to true to add the anchor preset to the result.
        /// </summary>
        IReadOnlyCollection<string> GetPresetNamesWithLinkedOpticsSettings(bool includeAnchorPreset);

        string GetLinkAnchorPresetName();

        /// <summary>
        /// Gives the anchor preset that the named preset is linked to.
        /// </summary>
        string GetLinkAnchorPresetName(string presetName);
    }
}
