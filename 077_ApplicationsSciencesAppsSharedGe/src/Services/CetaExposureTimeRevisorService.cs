/*
 * Implements the exposure-time revisor as a no-op: Revise ignores its input and Invalidate always
 * returns false.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    public class CetaExposureTimeRevisorService : ICetaExposureTimeRevisorService
    {
        public void Revise(double exposureTime)
        {
        }

        public bool Invalidate(double value)
        {
            return false;
        }
    }
}
