/*
 * Scanning detector settings: optional gain and offset, a name and a detector type.
 */
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings
{
    public class ScanningDetectorDto
    {
        public double? Gain { get; set; }

        public double? Offset { get; set; }

        public string Name { get; set; }

        public ScanningDetectorType DetectorType { get; set; }
    }
}
