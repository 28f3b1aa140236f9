// Added: the setter of a preset's exposure time, written from its callers.
namespace Applications.Tomography.Tasks.Util
{
    public interface IUpdateExposureTimeHelper
    {
        void UpdateExposureTime(double exposureTime);
    }
}
