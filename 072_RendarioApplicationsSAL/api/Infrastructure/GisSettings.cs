// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Configured settings of the single gas injection ports: needle delays (seconds), the
    /// temperature waits (seconds; a port uses its own default where one is not set) and the
    /// pattern offset of each port by name.
    /// </summary>
    [Serializable]
    public class GisSettings
    {
        private uint? temperatureSetpointWaitTimeout;
        private uint? maximumTemperatureSettlingTime;

        public GisSettings()
        {
            this.Offsets = new List<GisOffset>();
        }

        public double NeedleInsertDelayTime { get; set; }

        public double NeedleRetractDelayTime { get; set; }

        public uint TemperatureSetpointWaitTimeout
        {
            get { return this.temperatureSetpointWaitTimeout ?? 0; }
            set { this.temperatureSetpointWaitTimeout = value; }
        }

        [XmlIgnore]
        public bool IsTemperatureSetpointWaitTimeoutSet
        {
            get { return this.temperatureSetpointWaitTimeout.HasValue; }
        }

        public uint MaximumTemperatureSettlingTime
        {
            get { return this.maximumTemperatureSettlingTime ?? 0; }
            set { this.maximumTemperatureSettlingTime = value; }
        }

        [XmlIgnore]
        public bool IsMaximumTemperatureSettlingTimeSet
        {
            get { return this.maximumTemperatureSettlingTime.HasValue; }
        }

        [XmlElement("Offset")]
        public List<GisOffset> Offsets { get; set; }

        /// <summary>Pattern offset of each port, by port name.</summary>
        [XmlIgnore]
        public IDictionary<string, Point> GisOffsets
        {
            get { return (this.Offsets ?? new List<GisOffset>()).ToDictionary(o => o.Name, o => new Point(o.X, o.Y)); }
        }
    }

    /// <summary>The pattern offset of one gas injection port.</summary>
    [Serializable]
    public class GisOffset
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public double X { get; set; }

        [XmlAttribute]
        public double Y { get; set; }
    }
}
