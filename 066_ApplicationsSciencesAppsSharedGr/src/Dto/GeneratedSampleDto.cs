/*
 * Describes a generated sample for one slot: its type, plus a rotation and X/Y shifts as doubles,
 * with no units fixed by this type.
 */
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto
{
    public class GeneratedSampleDto
    {
        public int SlotId { get; set; }
        public GeneratedSampleType SampleType { get; set; }
        public double SampleRotation { get; set; }
        public double SampleShiftX { get; set; }
        public double SampleShiftY { get; set; }
    }
}
