using System.Collections.Generic;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Holds a module's named settings (presets), the current one among them, and imports them
    /// from a file.
    /// </summary>
    public interface IModuleConfigurationService<T>
    {
        /// <summary>
        /// The current preset's name and settings.
        /// </summary>
        KeyValuePair<string, T> Current { get; }

        T Get(string name);

        /// <summary>
        /// Reads the settings in the file and assigns each to the preset of the same name.
        /// </summary>
        void Import(string sourcePath, ISettingsAssigner<T> assigner);
    }
}
