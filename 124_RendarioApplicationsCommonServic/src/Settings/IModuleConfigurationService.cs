using System;
using System.Collections.Generic;
using Rendario;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Holds a module's named settings (presets), the current one among them, keeps them in a file
    /// and imports them from another.
    /// </summary>
    public interface IModuleConfigurationService<T>
    {
        /// <summary>
        /// Raised with the new current settings when another preset becomes current.
        /// </summary>
        event EventHandler<EventArgs<T>> ConfigurationChanged;

        /// <summary>
        /// The current preset's name and settings.
        /// </summary>
        KeyValuePair<string, T> Current { get; }

        string CurrentKey { get; }

        IEnumerable<string> GetAvailableItems();

        T Get(string name);

        /// <summary>
        /// Makes the named preset the current one.
        /// </summary>
        void Load(string name);

        /// <summary>
        /// Writes the presets to the module's file.
        /// </summary>
        void Persist();

        /// <summary>
        /// Reads the settings in the file and assigns each to the preset of the same name.
        /// </summary>
        void Import(string sourcePath, ISettingsAssigner<T> assigner);
    }
}
