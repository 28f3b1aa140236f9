// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>The high-resolution optical detector at low magnification; it has no settings of its own.</summary>
    [Serializable]
    public class DetectorHiResOpticalLowMag : Detector
    {
        public DetectorHiResOpticalLowMag()
        {
            this.DetType = DetectorType.HiResOpticalLoMag;
            this.Name = DetectorType.HiResOpticalLoMag.ToString();
        }
    }
}
