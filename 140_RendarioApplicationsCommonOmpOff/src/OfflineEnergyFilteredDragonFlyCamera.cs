/*
 * Energy-filter variant of OfflineDragonFlyCamera: it takes the name EF-Falcon and reports
 * CameraLocation.EnergyFilter, keeping every other parent value.
 */
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineEnergyFilteredDragonFlyCamera : OfflineDragonFlyCamera
    {
        public OfflineEnergyFilteredDragonFlyCamera() : base("EF-Falcon", "Falcon 4")
        {
        }

        public override CameraLocation Location => CameraLocation.EnergyFilter;
    }
}
