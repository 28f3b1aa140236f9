using System;

namespace Applications.SciencesAppsShared.Types.Utilities
{
    /// <summary>
    /// Tells which preset's optics were linked to, or unlinked from, its anchor preset.
    /// </summary>
    public class OpticsSettingsLinkedChangedEventArgs : EventArgs
    {
        public OpticsSettingsLinkedChangedEventArgs(string presetName, bool isLinked)
        {
            PresetName = presetName;
            IsLinked = isLinked;
        }

        public string PresetName { get; }

        public bool IsLinked { get; }
    }
}
