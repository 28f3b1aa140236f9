// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>The high-resolution optical detector; it has no settings of its own.</summary>
    [Serializable]
    public class DetectorHiResOptical : Detector
    {
        public DetectorHiResOptical()
        {
            this.DetType = DetectorType.HiResOptical;
            this.Name = DetectorType.HiResOptical.ToString();
        }
    }
}
