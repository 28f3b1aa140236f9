using Core.Shared.Utilities.Interfaces;

namespace CameraOffloadService.CameraOffload.Interfaces.AcquisitionRun
{
    /// <summary>
    /// The acquisition runs known to the service.
    /// </summary>
    public interface IAcquisitionRuns
    {
        Result<IAcquisitionRun> GetRun(string acquisitionRunId);
    }
}
