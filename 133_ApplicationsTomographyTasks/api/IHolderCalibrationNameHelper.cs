// Added: the names of holder calibration files, written from their callers: a file's name from its tilt scheme, start
// angle (degrees), tilt step, dose symmetric groups and holder type, and the same name without the holder type.
using Applications.Tomography.Tasks;

namespace Applications.Tomography.Datamodel.HolderCalibration
{
    public interface IHolderCalibrationNameHelper
    {
        string GetNameWithoutHolderType(string fileName);
    }
}
