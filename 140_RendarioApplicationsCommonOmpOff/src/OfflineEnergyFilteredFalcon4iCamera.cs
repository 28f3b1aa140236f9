/*
 * Energy-filter variant of OfflineFalcon4iCamera, named EF-Falcon with commercial name Falcon 4i
 * and located at CameraLocation.EnergyFilter.
 */
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineEnergyFilteredFalcon4iCamera : OfflineFalcon4iCamera
    {
        public OfflineEnergyFilteredFalcon4iCamera() : base("EF-Falcon", "Falcon 4i")
        {
        }

        public override CameraLocation Location => CameraLocation.EnergyFilter;
    }
}
