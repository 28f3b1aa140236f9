/*
 * Push-notification side of the acquisition run API. A client calls a Subscribe method, either for
 * all entities of one kind or for a single id, and gets back a cookie string. UnsubscribeAsync
 * takes such a cookie to end a subscription. Every event on Events except Disconnected passes a
 * tuple whose first element is a cookie string, followed by the created or updated model or the
 * removed ids.
 */
using System;
using System.Threading.Tasks;
using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.AcquisitionRunActivity;
using CameraOffloadService.Interfaces.CameraOffloadJob;

namespace CameraOffloadService.Interfaces
{
    public interface ICameraOffloadAcquisitionRunUpdatesEvents
    {
        /// <summary>
        /// Disconnected carries no cookie and no payload, unlike every other event here.
        /// </summary>
        event Action Disconnected;

        event Action<(string cookie, AcquisitionRunModel6 acquisitionRunModel)> AcquisitionRunCreated;
        event Action<(string cookie, AcquisitionRunModel6 acquisitionRunModel)> AcquisitionRunUpdated;
        /// <summary>
        /// Removal events carry ids only, not models; activity and job removals also give the
        /// owning run id.
        /// </summary>
        event Action<(string cookie, string acquisitionRunId)> AcquisitionRunRemoved;

        event Action<(string cookie, AcquisitionRunActivityModel2 acquisitionRunActivityModel)> AcquisitionRunActivityCreated;
        event Action<(string cookie, AcquisitionRunActivityModel2 acquisitionRunActivityModel)> AcquisitionRunActivityUpdated;
        event Action<(string cookie, string acquisitionRunId, string acquisitionRunActivityId)> AcquisitionRunActivityRemoved;

        event Action<(string cookie, CameraOffloadJobModel6 cameraOffloadJobModel)> CameraOffloadJobCreated;
        event Action<(string cookie, CameraOffloadJobModel6 cameraOffloadJobModel)> CameraOffloadJobUpdated;
        event Action<(string cookie, string acquisitionRunId, string cameraOffloadJobId)> CameraOffloadJobRemoved;
        /// <summary>
        /// AcquisitionFileRegistered has no created, updated or removed counterparts and no
        /// Subscribe method of its own.
        /// </summary>
        event Action<(string cookie, AcquisitionFileModel acquisitionFileModel)> AcquisitionFileRegistered;
    }

    public interface ICameraOffloadAcquisitionRunUpdates
    {
        ICameraOffloadAcquisitionRunUpdatesEvents Events { get; }

        Task<string> SubscribeToAllAcquisitionRunsAsync();
        Task<string> SubscribeToAcquisitionRunAsync(string acquisitionRunId);

        Task<string> SubscribeToAllAcquisitionRunActivitiesAsync();
        Task<string> SubscribeToAcquisitionRunActivityAsync(string acquisitionRunActivityId);

        Task<string> SubscribeToAllCameraOffloadJobsAsync();
        Task<string> SubscribeToCameraOffloadJobAsync(string cameraOffloadJobId);

        Task UnsubscribeAsync(string cookie);
    }
}
