/*
 * Lazily supplies one shared offline configuration, read by XmlSerializer from a file beside the
 * entry assembly, or beside the executing assembly when there is no entry assembly. When that file
 * is missing a default-constructed configuration is used, and LoadConfiguration can replace the
 * current one from any path at any time.
 */
using System.IO;
using System.Configuration;
using System.Reflection;
using System.Xml.Serialization;

namespace Rendario.Applications.SAL.Infrastructure
{
    public static class OffLineSalConfigurationSingleton
    {
        static private readonly string OfflineSalConfigName = "OffLineSalConfiguration.config";
        static private OffLineSalConfiguration configuration = null;

        static public OffLineSalConfiguration GetConfiguration()
        {
            if (configuration == null)
            {
                string configName = Path.Combine(Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location), OfflineSalConfigName);
                if (File.Exists(configName))
                    LoadConfigurationInternal(configName);
                else
                    configuration = new OffLineSalConfiguration();
            }
            return configuration;

        }

        static public void LoadConfiguration(string filename)
        {
            LoadConfigurationInternal(filename);
        }

        static private void LoadConfigurationInternal(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(OffLineSalConfiguration));

            try
            {
                // A missing or unreadable file surfaces as the StreamReader's own exception; only
                // XmlSerializer's InvalidOperationException is wrapped below, and on any failure
                // the previous configuration is kept.
                using (StreamReader reader = new StreamReader(filename))
                {
                    configuration = (OffLineSalConfiguration)serializer.Deserialize(reader);
                }
            }
            catch (System.InvalidOperationException e)
            {
                throw new ConfigurationErrorsException("Error loading the offline configuration file. It might be corrupted.", e);
            }
        }
    }
}
