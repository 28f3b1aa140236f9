// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>The first Meridian-E detector; it has no settings of its own.</summary>
    [Serializable]
    public class DetectorMerE1 : Detector
    {
        public DetectorMerE1()
        {
            this.DetType = DetectorType.Mera1;
            this.Name = DetectorType.Mera1.ToString();
        }
    }
}
