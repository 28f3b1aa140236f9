using Rendario.Applications.Common.Omp.Interface;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    /// <summary>
    /// Revises the Ceta-F acquisition parameters that the microscope configuration sets.
    /// </summary>
    public interface ICetaFRevisorService
    {
        Result<ICetaFAcqParams> TryReviseAcquisitionParameters(ICetaFCameraDetector cetaFCameraDetector);
    }
}
