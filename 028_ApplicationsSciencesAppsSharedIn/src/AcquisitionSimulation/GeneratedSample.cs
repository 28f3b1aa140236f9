/*
 * Holds the placement settings of one simulated sample: its slot, its type, a rotation and shifts
 * along X and Y. Init-only setters fix every value when the object is created.
 */
using Applications.SciencesAppsShared.Types.Enums;
using HelixToolkit.SharpDX.Core;
using HelixToolkit.SharpDX.Core.Model.Scene;
using SharpDX;

namespace Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation
{
    public class GeneratedSample
    {
        public int SlotId { get; init; }
        public GeneratedSampleType SampleType { get; init; }
        public double SampleRotation { get; init; }
        public double SampleShiftX { get; init; }
        public double SampleShiftY { get; init; }
    }
}
