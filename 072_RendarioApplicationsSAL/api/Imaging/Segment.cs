// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>One segment of a segmented detector: whether it takes part in the signal, and with which polarity.</summary>
    [Serializable]
    public class Segment
    {
        public bool Enable { get; set; }

        public Polarity Polarity { get; set; }
    }
}
