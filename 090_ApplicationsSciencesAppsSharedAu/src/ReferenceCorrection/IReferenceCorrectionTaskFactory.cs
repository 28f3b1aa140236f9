using Rendario.Applications.Common.CalibrationsAccess;

namespace Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.ReferenceCorrection
{
    public interface IReferenceCorrectionTaskFactory
    {
        /// <summary>
        /// The correction of moves in one system: the stage (<see cref="CoordinateSystem.StageRaw"/>) or the image-beam
        /// shift (<see cref="CoordinateSystem.ImageScanRotatedFlipped"/>).
        /// </summary>
        IReferenceCorrectionTask CreateBasicTasks(CoordinateSystem coordinateSystem);

        /// <summary>
        /// The correction between a stage move and the image-beam shift that takes it back.
        /// </summary>
        IReferenceCorrectionTask CreateStageToImageBeamShiftTasks();
    }
}
