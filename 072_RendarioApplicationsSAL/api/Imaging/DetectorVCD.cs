// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>The VCD detector; it has no settings of its own.</summary>
    [Serializable]
    public class DetectorVCD : Detector
    {
        public DetectorVCD()
        {
            this.DetType = DetectorType.VCD;
            this.Name = DetectorType.VCD.ToString();
        }
    }
}
