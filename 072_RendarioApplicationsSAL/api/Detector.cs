// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>
    /// An imaging detector as the access layer hands it out: its type, mode, name and the gain and
    /// offset in the application's 0-100 range (null where the detector has none).
    /// </summary>
    [Serializable]
    public class Detector
    {
        public DetectorType DetType { get; set; }

        public DetectorMode Detectormode { get; set; }

        public string Name { get; set; }

        public double? Gain { get; set; }

        public double? Offset { get; set; }

        public override string ToString()
        {
            return this.Name ?? this.DetType.ToString();
        }
    }
}
