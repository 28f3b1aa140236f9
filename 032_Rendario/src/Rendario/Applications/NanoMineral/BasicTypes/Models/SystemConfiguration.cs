/*
 * Immutable description of a microscope setup. Equality is delegated to IsIdenticalTo against any
 * ISemConfiguration, and hashing to SemConfigurationComparer; the two must agree for instances
 * used as keys.
 */
namespace Rendario.Applications.NanoMineral.BasicTypes.Models
{
    /// <summary>
    /// A microscope setup. Two configurations are equal when IsIdenticalTo holds.
    /// </summary>
    public class SystemConfiguration : ISemConfiguration
    {
        public SystemConfiguration(string semType, string xrayDetector, double beamVoltageKV)
        {
            SemType = semType;
            XrayDetector = xrayDetector;
            BeamVoltageKV = beamVoltageKV;
        }

        public string SemType { get; }
        public string XrayDetector { get; }
        public double BeamVoltageKV { get; }

        public override bool Equals(object obj) => obj is ISemConfiguration other && this.IsIdenticalTo(other);

        public override int GetHashCode() => new SemConfigurationComparer().GetHashCode(this);

        /// <summary>
        /// For example, "A / B @ 15 kV".
        /// </summary>
        public override string ToString() => $"{SemType} / {XrayDetector} @ {BeamVoltageKV} kV";
    }
}
