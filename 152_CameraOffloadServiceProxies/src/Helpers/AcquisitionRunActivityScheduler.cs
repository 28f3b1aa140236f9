/*
 * Wires the generic job scheduler to acquisition run activities, so a caller can start, read and
 * stop one through a single object.
 */
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.AcquisitionRunActivity;
using CameraOffloadService.Interfaces.Proxies;

namespace CameraOffloadService.Proxies.Helpers
{
    public sealed class AcquisitionRunActivityScheduler
        : JobScheduler<StartAcquisitionRunActivityParameters2, StopAcquisitionRunActivityParameters, AcquisitionRunActivityModel2>, IAcquisitionRunActivityScheduler
    {
        /// <summary>
        /// The id is read from AcquisitionRunActivityId in the start answer, and stopping sends its
        /// parameters to the service.
        /// </summary>
        public AcquisitionRunActivityScheduler(ICameraOffloadAcquisitionRun acquisitionRun, ICameraOffloadAcquisitionRunUpdates acquisitionRunUpdates)
            : base(p => acquisitionRun.StartAcquisitionRunActivityAsync(p), p => p.AcquisitionRunActivityId,
                   id => acquisitionRun.GetAcquisitionRunActivityAsync(id), (id, p) => acquisitionRun.StopAcquisitionRunActivityAsync(id, p))
        {
        }
    }
}
