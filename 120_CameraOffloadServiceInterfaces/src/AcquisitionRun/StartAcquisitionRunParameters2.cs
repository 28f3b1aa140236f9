/*
 * Adds a DMP refresh token to the acquisition run start request.
 */
namespace CameraOffloadService.Interfaces.AcquisitionRun
{
    public class StartAcquisitionRunParameters2 : StartAcquisitionRunParameters
    {
        public string DMPRefreshToken { get; set; }
    }
}
