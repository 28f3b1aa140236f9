using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace Applications.SciencesAppsShared.Calibrations.Datamodel
{
    /// <summary>
    /// The system configuration parameters in an XML file: read when created (zero for a parameter the file does not
    /// hold, or when there is no file), written by Save.
    /// </summary>
    public class SystemConfigurationParameters : ISystemConfigurationParameters
    {
        private readonly string _filePath;

        public SystemConfigurationParameters(string filePath)
        {
            _filePath = filePath ?? throw new ArgumentNullException(nameof(filePath));
            if (File.Exists(filePath))
            {
                var value = XDocument.Load(filePath).Root?.Element(nameof(OptimizedPosition))?.Value;
                OptimizedPosition = value == null ? 0 : double.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        public double OptimizedPosition { get; set; }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_filePath)));
            new XDocument(new XElement("SystemConfigurationParameters",
                new XElement(nameof(OptimizedPosition), OptimizedPosition.ToString("R", CultureInfo.InvariantCulture)))).Save(_filePath);
        }
    }
}
