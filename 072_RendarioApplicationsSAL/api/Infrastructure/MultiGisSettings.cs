// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Xml.Serialization;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Configured timeouts (seconds) of the multi-gas injection ports; a port uses its own default
    /// where one is not set.
    /// </summary>
    [Serializable]
    public class MultiGisSettings
    {
        private double? insertTimeout;
        private double? retractTimeout;
        private double? heatCoolTimeout;
        private double? injectTimeout;

        public double InsertTimeout
        {
            get { return this.insertTimeout ?? 0; }
            set { this.insertTimeout = value; }
        }

        [XmlIgnore]
        public bool IsInsertTimeoutSet { get { return this.insertTimeout.HasValue; } }

        public double RetractTimeout
        {
            get { return this.retractTimeout ?? 0; }
            set { this.retractTimeout = value; }
        }

        [XmlIgnore]
        public bool IsRetractTimeoutSet { get { return this.retractTimeout.HasValue; } }

        public double HeatCoolTimeout
        {
            get { return this.heatCoolTimeout ?? 0; }
            set { this.heatCoolTimeout = value; }
        }

        [XmlIgnore]
        public bool IsHeatCoolTimeoutSet { get { return this.heatCoolTimeout.HasValue; } }

        public double InjectTimeout
        {
            get { return this.injectTimeout ?? 0; }
            set { this.injectTimeout = value; }
        }

        [XmlIgnore]
        public bool IsInjectTimeoutSet { get { return this.injectTimeout.HasValue; } }
    }
}
