/*
 * Reads one value from a named configuration section, whether it comes back as a
 * NameValueCollection or an AppSettingsSection, and converts it to the requested type with the
 * invariant culture.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Reads the key-value settings of a configuration section, such as
    /// "AutoStarSettingsGroup/AutoStarSettings" declared with a NameValueSectionHandler or as an
    /// AppSettingsSection.
    /// </summary>
    public class SettingsRetriever : ISettingsRetriever
    {
        private readonly string sectionName;

        public SettingsRetriever(string sectionName)
        {
            this.sectionName = sectionName;
        }

        public void RefreshSection()
        {
            // Makes the next GetSection read the section anew instead of returning the cached
            // copy.
            ConfigurationManager.RefreshSection(sectionName);
        }

        public T RetrieveSetting<T>(string key, T defaultValue)
        {
            string value;
            switch (ConfigurationManager.GetSection(sectionName))
            {
                case NameValueCollection values:
                    value = values[key];
                    break;
                case AppSettingsSection appSettings:
                    value = appSettings.Settings[key]?.Value;
                    break;
                default:
                    // A missing section, or one of another type, yields the default.
                    return defaultValue;
            }

            if (value == null)
            {
                return defaultValue;
            }

            // A value that cannot convert throws instead of falling back; e.g. "1.5" as double
            // gives 1.5 under any culture.
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
