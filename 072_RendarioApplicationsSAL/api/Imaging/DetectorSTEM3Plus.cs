// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>The STEM3+ detector's settings.</summary>
    [Serializable]
    public class DetectorSTEM3Plus : DetectorSTEMFamilyBase
    {
        public DetectorSTEM3Plus()
        {
            this.DetType = DetectorType.STEM3Plus;
            this.Name = DetectorType.STEM3Plus.ToString();
        }
    }
}
