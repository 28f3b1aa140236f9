/*
 * Holds the set of preset names whose optics settings are linked; as a set, it keeps each name at
 * most once.
 */
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.Types.Persistance
{
    public interface IMicroscopeSettingsInputOptionsParameters
    {
        ISet<string> PresetNamesWithLinkedOpticsSettings { get; }
    }
}
