// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>How an image is mixed from several detectors, and in which quad it is grabbed.</summary>
    public class MixSettings
    {
        public MixSettings()
        {
            this.DetectorSettings = new List<MixDetectorSettings>();
        }

        public MixQuadIndex QuadIndex { get; set; }

        public IList<MixDetectorSettings> DetectorSettings { get; set; }
    }
}
