using Rendario.Applications.Common.Omp.Interface;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    /// <summary>
    /// Revises the Falcon EC acquisition parameters that the microscope configuration sets.
    /// </summary>
    public interface IFalconECRevisorService
    {
        Result<IFalconECAcqParams> TryReviseAcquisitionParameters(IFalconECCameraDetector falconEcCameraDetector);
    }
}
