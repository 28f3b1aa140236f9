// Added: a position of a batch, as the batch positions file lists it and the activities read and update it.
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Datamodel.AcquisitionParameters;
using Rendario.SharedObjects;

namespace Applications.Tomography.BusinessLogic.BatchPositions
{
    public class BatchPosition : IBatchPosition
    {
        public string Name { get; set; }
        public StagePosition StagePosition { get; set; }
        public BatchPositionStatus Status { get; set; }
        public IAlignmentTransformation BackwardAlignmentTransformation { get; set; }
        public ExposureArea PrimaryExposureArea { get; set; } = new ExposureArea();
        public int? SampleSlotId { get; set; }
        public bool UsePhasePlate { get; set; }
    }
}
