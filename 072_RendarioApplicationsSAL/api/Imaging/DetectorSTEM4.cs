// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>The STEM4 detector's settings.</summary>
    [Serializable]
    public class DetectorSTEM4 : DetectorSTEMFamilyBase
    {
        public DetectorSTEM4()
        {
            this.DetType = DetectorType.STEM4;
            this.Name = DetectorType.STEM4.ToString();
        }
    }
}
