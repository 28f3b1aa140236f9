// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>The STEM3 detector's settings: which of its segments are on, as a comma-separated list of booleans in the platform's order.</summary>
    [Serializable]
    public class DetectorSTEM3 : Detector
    {
        public DetectorSTEM3()
        {
            this.DetType = DetectorType.STEM3;
            this.Name = DetectorType.STEM3.ToString();
        }

        public string Segments { get; set; }
    }
}
