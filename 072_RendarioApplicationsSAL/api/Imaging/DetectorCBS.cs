// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>The CBS detector's settings: its four segments.</summary>
    [Serializable]
    public class DetectorCBS : Detector
    {
        public DetectorCBS()
        {
            this.DetType = DetectorType.CBS;
            this.Name = DetectorType.CBS.ToString();
            this.A = new Segment();
            this.B = new Segment();
            this.C = new Segment();
            this.D = new Segment();
        }

        public Segment A { get; set; }

        public Segment B { get; set; }

        public Segment C { get; set; }

        public Segment D { get; set; }
    }
}
