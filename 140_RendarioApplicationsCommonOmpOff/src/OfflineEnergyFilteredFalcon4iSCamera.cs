/*
 * Derives from OfflineFalcon4iCamera, passing the commercial name Falcon 4iS and reporting
 * CameraLocation.EnergyFilter; its inherited values match those of OfflineFalcon4iSCamera.
 */
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineEnergyFilteredFalcon4iSCamera : OfflineFalcon4iCamera
    {
        public OfflineEnergyFilteredFalcon4iSCamera() : base("EF-Falcon", "Falcon 4iS")
        {
        }

        public override CameraLocation Location => CameraLocation.EnergyFilter;
    }
}
