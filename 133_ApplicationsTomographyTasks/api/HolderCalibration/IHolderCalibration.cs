// Added: a holder calibration as the tasks read and save it, written from its callers: the tilt scheme it was made with,
// the measured deviations of each branch, who made it and how, the optimized position, magnification and the stage position
// at the start angle.
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Applications.Tomography.Datamodel.HolderCalibration
{
    public interface IHolderCalibration
    {
        IHolderCalibrationSettings HolderCalibrationSettings { get; set; }

        /// <summary>The deviations measured at each tilt angle, by branch of the tilt scheme.</summary>
        ListOfTiltAngleDeviationDictionary ListOfTiltAngleDeviation { get; set; }

        HolderCalibrationDescription HolderCalibrationDescription { get; set; }

        double OptimizedPosition { get; set; }

        IMagnification Magnification { get; set; }

        StagePosition StagePositionAtStartAngle { get; set; }
    }
}
