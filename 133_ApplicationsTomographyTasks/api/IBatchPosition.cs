// Added: a position of a batch as the tasks see it, written from its callers.
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Datamodel.AcquisitionParameters;
using Rendario.SharedObjects;

namespace Applications.Tomography.BusinessLogic.BatchPositions
{
    public interface IBatchPosition
    {
        string Name { get; }
        StagePosition StagePosition { get; set; }
        BatchPositionStatus Status { get; set; }
        IAlignmentTransformation BackwardAlignmentTransformation { get; set; }
        ExposureArea PrimaryExposureArea { get; }
        /// <summary>
        /// The autoloader slot of the grid the position lies on, in a multigrid session.
        /// </summary>
        int? SampleSlotId { get; }
        /// <summary>
        /// Whether the position was defined with the phase plate (the batch positions list's UsePhasePlate).
        /// </summary>
        bool UsePhasePlate { get; }
    }
}
