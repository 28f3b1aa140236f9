using System.Collections.Generic;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// Equals allows some difference in voltage, so GetHashCode leaves the voltage out and
    /// nearly equal setups hash alike and match in hashed collections.
    /// </summary>
    public class SemConfigurationComparer : IEqualityComparer<ISemConfiguration>
    {
        public bool Equals(ISemConfiguration x, ISemConfiguration y)
        {
            return x.IsIdenticalTo(y);
        }

        public int GetHashCode(ISemConfiguration sc)
        {
            unchecked
            {
                // Throws if SemType or XrayDetector is null.
                return sc.SemType.GetHashCode() ^ sc.XrayDetector.GetHashCode();
            }
        }
    }
}
