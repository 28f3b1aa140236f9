// Added: the quantifications of a Velox EDS acquisition and the events of its run, as the EDS image activity uses them.
using System;

namespace Applications.SciencesAppsShared.VeloxEdsControl
{
    [Flags]
    public enum QuantificationMode
    {
        NoQuantification = 0,
        IntegratedQuantification = 1,
        AtomicPercentQuantification = 2,
        DeconvolutionQuantification = 4,
        WeightPercentQuantification = 8
    }

    public class AcquisitionProgressUpdatedEventArgs : EventArgs
    {
        /// <summary>The share of the acquisition done, 0 to 1.</summary>
        public double ProgressFraction { get; set; }
    }

    public class AcquisitionAbortedEventArgs : EventArgs
    {
        public string Reason { get; set; }
    }

    public class AcquisitionCompletedEventArgs : EventArgs
    {
    }
}
