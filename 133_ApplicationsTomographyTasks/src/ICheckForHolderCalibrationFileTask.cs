/*
 * Task contract locating a holder calibration file by name and directory. It also carries the
 * current tilt scheme type, the start angle in radians and the number of dose symmetric groups.
 */
using Rendario.Applications.Common.Tasks;
using Applications.Tomography.BusinessLogic;

namespace Applications.Tomography.Tasks
{
    public interface ICheckForHolderCalibrationFileTask : ITask
    {
        string HolderCalibrationFileName { get; set; }

        string HolderCalibrationFileDirectory { get; set; }

        TiltSchemeType CurrentTiltSchemeType { get; set; }

        double CurrentStartAngleInRadians { get; set; }

        int CurrentDoseSymmetricGroups { get; set; }
    }
}
