/*
 * Keeps named presets of one settings type in memory, built at construction from the given names
 * plus any already stored in the file. Get looks a preset up by name, Load makes it current and
 * raises ConfigurationChanged, and Import copies matching presets from another file through an
 * assigner. Persist writes the whole dictionary back with the same DataContractSerializer that
 * Read uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Rendario;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Holds a module's presets by name, read from the module's file when it exists and written
    /// back by Persist; the first preset is current until another is loaded.
    /// </summary>
    public class ModuleConfigurationService<T> : IModuleConfigurationService<T>
        where T : class, new()
    {
        private readonly string _filePath;
        private readonly Dictionary<string, T> _presets;
        private readonly List<string> _names;

        public ModuleConfigurationService(string filePath, params string[] presetNames)
        {
            _filePath = filePath;
            var stored = File.Exists(filePath) ? Read(filePath) : new Dictionary<string, T>();
            // Given names keep their order and come first, then stored names that were not given;
            // e.g. names TEM, STEM with a file holding STEM and Custom give TEM, STEM, Custom, so
            // no stored preset is dropped.
            _names = presetNames.Concat(stored.Keys).Distinct().ToList();
            // A name the file lacks gets a new T, so Get succeeds for every listed name.
            _presets = _names.ToDictionary(name => name, name => stored.TryGetValue(name, out var value) ? value : new T());
            // Null when there are no names at all; Current then throws through Get.
            CurrentKey = _names.FirstOrDefault();
        }

        public event EventHandler<EventArgs<T>> ConfigurationChanged;

        public KeyValuePair<string, T> Current => new KeyValuePair<string, T>(CurrentKey, Get(CurrentKey));

        public string CurrentKey { get; private set; }

        public IEnumerable<string> GetAvailableItems()
        {
            return _names.ToList();
        }

        public T Get(string name)
        {
            if (name == null || !_presets.TryGetValue(name, out var settings))
            {
                throw new KeyNotFoundException($"No settings named '{name}'");
            }

            return settings;
        }

        public void Load(string name)
        {
            // Get runs first, so an unknown name throws before CurrentKey changes.
            var settings = Get(name);
            CurrentKey = name;
            ConfigurationChanged?.Invoke(this, new EventArgs<T>(settings));
        }

        public void Persist()
        {
            var directory = Path.GetDirectoryName(Path.GetFullPath(_filePath));
            Directory.CreateDirectory(directory);
            using (var stream = File.Create(_filePath))
            {
                new DataContractSerializer(typeof(Dictionary<string, T>)).WriteObject(stream, _presets);
            }
        }

        public void Import(string sourcePath, ISettingsAssigner<T> assigner)
        {
            // Imported names not held here are skipped, and held presets are changed in place
            // rather than replaced.
            foreach (var imported in Read(sourcePath).Where(p => _presets.ContainsKey(p.Key)))
            {
                assigner.Assign(imported.Value, _presets[imported.Key]);
            }

            ConfigurationChanged?.Invoke(this, new EventArgs<T>(Current.Value));
        }

        private static Dictionary<string, T> Read(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return (Dictionary<string, T>)new DataContractSerializer(typeof(Dictionary<string, T>)).ReadObject(stream);
            }
        }
    }
}
