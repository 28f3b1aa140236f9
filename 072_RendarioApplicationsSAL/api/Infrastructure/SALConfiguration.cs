// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Configuration;
using System.IO;
using System.Xml.Serialization;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// The access layer's configuration. It is read from the SALConfiguration section of the
    /// application's config file (declared with System.Configuration.IgnoreSectionHandler and
    /// holding this class in XML); CreateDefault gives the settings used where there is none.
    /// </summary>
    [Serializable]
    [XmlRoot(SectionName)]
    public class SALConfiguration : ISALConfiguration
    {
        public const string SectionName = "SALConfiguration";

        public SALConfiguration()
        {
            this.ConnectionSettings = new ConnectionSettings();
            this.BeamSettingsCollection = new BeamSettingsCollection();
            this.GasInjectionSettings = new GasInjectionSettings();
            this.PositioningSettings = new PositioningSettings();
        }

        public ConnectionSettings ConnectionSettings { get; set; }

        public BeamSettingsCollection BeamSettingsCollection { get; set; }

        public GasInjectionSettings GasInjectionSettings { get; set; }

        public PositioningSettings PositioningSettings { get; set; }

        /// <summary>Null where the configuration gives none; the drift correction then uses its own fit.</summary>
        public PredictiveDcmSettings PredictiveDcmSettings { get; set; }

        public bool EnableDCFIWithCVL { get; set; }

        public static SALConfiguration CreateDefault()
        {
            return new SALConfiguration();
        }

        /// <summary>
        /// Reads the configuration from the application's config file; returns null where the
        /// file has no SALConfiguration section.
        /// </summary>
        /// <exception cref="ConfigurationErrorsException">The file or the section can't be read.</exception>
        public static SALConfiguration CreateFromAppConfigFile()
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            var section = config.GetSection(SectionName);
            string xml = section?.SectionInformation.GetRawXml();
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }

            try
            {
                using (var reader = new StringReader(xml))
                {
                    return (SALConfiguration)new XmlSerializer(typeof(SALConfiguration)).Deserialize(reader);
                }
            }
            catch (InvalidOperationException e)
            {
                throw new ConfigurationErrorsException("The SALConfiguration section can't be read.", e);
            }
        }
    }
}
