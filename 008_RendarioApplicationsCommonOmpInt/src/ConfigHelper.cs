/*
 * Reads the program's appSettings and named configuration sections as strings and turns them into
 * nullable bool, int or double values, where null stands for a missing key, a missing section or
 * text that does not parse. Writes go to appSettings in the configuration file of the current
 * application domain; the file is saved and the cached section refreshed, so later reads through
 * the static ConfigurationManager see the new value.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Reads and writes the settings of the running program's configuration file.
    /// </summary>
    public class ConfigHelper : IConfigHelper
    {
        public string GetStringFromAppSettings(string key) => ConfigurationManager.AppSettings[key];

        /// <summary>
        /// bool.TryParse accepts "true" or "false" in any case; anything else, "1" included, gives
        /// null.
        /// </summary>
        public bool? GetBoolFromAppSettings(string key) => ToBool(GetStringFromAppSettings(key));

        public int? GetIntFromAppSettings(string key) => ToInt(GetStringFromAppSettings(key));

        public void SetAppSettingsKeyValue(string key, string value)
        {
            // The file that the settings are read from: the program's own configuration file, or
            // the one its host gave the application domain.
            var configuration = ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile },
                ConfigurationUserLevel.None);
            var settings = configuration.AppSettings.Settings;
            // Update the value in place when the key exists, otherwise add it, so each key keeps a
            // single value.
            if (settings[key] == null)
            {
                settings.Add(key, value);
            }
            else
            {
                settings[key].Value = value;
            }

            // Save writes only what changed; RefreshSection drops the cached appSettings so the
            // next AppSettings read loads the saved file instead of the old values.
            configuration.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        public string GetStringFromConfig(string sectionName, string key)
        {
            // Name-value sections and dictionary sections are read; any other section type, or a
            // section that does not exist, gives null.
            switch (ConfigurationManager.GetSection(sectionName))
            {
                case NameValueCollection values:
                    return values[key];
                case IDictionary dictionary:
                    // The cast gives null when the stored value is not a string.
                    return dictionary[key] as string;
                default:
                    return null;
            }
        }

        public bool? GetBoolFromConfig(string sectionName, string key) => ToBool(GetStringFromConfig(sectionName, key));

        public int? GetIntFromConfig(string sectionName, string key) => ToInt(GetStringFromConfig(sectionName, key));

        /// <summary>
        /// Parsed in the invariant culture, so "1.5" reads as 1.5 on any machine; "1,5" fails under
        /// the Float style and gives null.
        /// </summary>
        public double? GetDoubleFromConfig(string sectionName, string key)
            => double.TryParse(GetStringFromConfig(sectionName, key), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : (double?)null;

        private static bool? ToBool(string value) => bool.TryParse(value, out var result) ? result : (bool?)null;

        /// <summary>
        /// The Integer style allows only surrounding white space and a leading sign, so " -3 "
        /// parses but "3.0" or a value beyond Int32 gives null.
        /// </summary>
        private static int? ToInt(string value)
            => int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : (int?)null;
    }
}
