/*
 * Declares revising a Ceta exposure time and invalidating a value.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    public interface ICetaExposureTimeRevisorService
    {
        void Revise(double exposureTime);

        bool Invalidate(double value);
    }
}
