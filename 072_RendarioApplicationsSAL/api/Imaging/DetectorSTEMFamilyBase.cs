// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>The settings of the STEM3+ and STEM4 detectors: their annular and angular segments.</summary>
    [Serializable]
    public abstract class DetectorSTEMFamilyBase : Detector
    {
        protected DetectorSTEMFamilyBase()
        {
            this.AnnularSegments = new List<Segment>();
            this.AngularSegments = new List<Segment>();
        }

        public List<Segment> AnnularSegments { get; set; }

        public List<Segment> AngularSegments { get; set; }
    }
}
