// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>The second Meridian-E detector; it has no settings of its own.</summary>
    [Serializable]
    public class DetectorMerE2 : Detector
    {
        public DetectorMerE2()
        {
            this.DetType = DetectorType.Mera2;
            this.Name = DetectorType.Mera2.ToString();
        }
    }
}
