// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>The ABS detector's settings: its inner segment and three outer ones.</summary>
    [Serializable]
    public class DetectorABS : Detector
    {
        public DetectorABS()
        {
            this.DetType = DetectorType.ABS;
            this.Name = DetectorType.ABS.ToString();
            this.Inner = new Segment();
            this.A = new Segment();
            this.B = new Segment();
            this.C = new Segment();
        }

        public Segment Inner { get; set; }

        public Segment A { get; set; }

        public Segment B { get; set; }

        public Segment C { get; set; }
    }
}
