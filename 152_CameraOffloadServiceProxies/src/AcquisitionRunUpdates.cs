/*
 * Turns the camera offload updates hub's messages about acquisition runs, their activities,
 * offload jobs and registered acquisition files into .NET events. It also offers subscribe calls
 * that pass a hub method name, with an id where one is given, to SubscribeAsync. The base class
 * gets the hub URL and the hub name. Every hub message carries a cookie string first, which
 * becomes the first element of each event's tuple.
 */
using System;
using System.Threading.Tasks;
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.AcquisitionRunActivity;
using CameraOffloadService.Interfaces.CameraOffloadJob;
using Microsoft.AspNet.SignalR.Client;
using C = CameraOffloadService.Interfaces.Constants;

namespace CameraOffloadService.Proxies
{
    /// <summary>
    /// The updates of acquisition runs, their activities and offload jobs, from the camera offload updates hub.
    /// </summary>
    public sealed class AcquisitionRunUpdates : HubUpdatesBase, ICameraOffloadAcquisitionRunUpdates, ICameraOffloadAcquisitionRunUpdatesEvents
    {
        /// <summary>
        /// With service URL "S" and route prefix "P", the hub URL is "S/P". The handlers are set up
        /// here in the constructor, so they are in place before any subscribe method of this object
        /// can run.
        /// </summary>
        public AcquisitionRunUpdates(string serviceUrl) : base($"{serviceUrl}/{C.SignalRRoutePrefix}", C.CameraOffloadUpdatesHub)
        {
            // Each handler packs the hub's arguments into a tuple and raises the event of the same
            // name. The ?. skips the raise when no handler is attached.
            Hub.On<string, AcquisitionRunModel6>(C.AcquisitionRunCreated, (c, m) => AcquisitionRunCreated?.Invoke((c, m)));
            Hub.On<string, AcquisitionRunModel6>(C.AcquisitionRunUpdated, (c, m) => AcquisitionRunUpdated?.Invoke((c, m)));
            Hub.On<string, string>(C.AcquisitionRunRemoved, (c, id) => AcquisitionRunRemoved?.Invoke((c, id)));
            Hub.On<string, AcquisitionRunActivityModel2>(C.AcquisitionRunActivityCreated, (c, m) => AcquisitionRunActivityCreated?.Invoke((c, m)));
            Hub.On<string, AcquisitionRunActivityModel2>(C.AcquisitionRunActivityUpdated, (c, m) => AcquisitionRunActivityUpdated?.Invoke((c, m)));
            // Removals of activities and jobs carry the owning acquisition run id before the
            // removed id, while a run removal carries only its own id.
            Hub.On<string, string, string>(C.AcquisitionRunActivityRemoved, (c, run, id) => AcquisitionRunActivityRemoved?.Invoke((c, run, id)));
            Hub.On<string, CameraOffloadJobModel6>(C.CameraOffloadJobCreated, (c, m) => CameraOffloadJobCreated?.Invoke((c, m)));
            Hub.On<string, CameraOffloadJobModel6>(C.CameraOffloadJobUpdated, (c, m) => CameraOffloadJobUpdated?.Invoke((c, m)));
            Hub.On<string, string, string>(C.CameraOffloadJobRemoved, (c, run, id) => CameraOffloadJobRemoved?.Invoke((c, run, id)));
            Hub.On<string, AcquisitionFileModel>(C.AcquisitionFileRegistered, (c, m) => AcquisitionFileRegistered?.Invoke((c, m)));
        }

        public event Action<(string cookie, AcquisitionRunModel6 acquisitionRunModel)> AcquisitionRunCreated;
        public event Action<(string cookie, AcquisitionRunModel6 acquisitionRunModel)> AcquisitionRunUpdated;
        public event Action<(string cookie, string acquisitionRunId)> AcquisitionRunRemoved;
        public event Action<(string cookie, AcquisitionRunActivityModel2 acquisitionRunActivityModel)> AcquisitionRunActivityCreated;
        public event Action<(string cookie, AcquisitionRunActivityModel2 acquisitionRunActivityModel)> AcquisitionRunActivityUpdated;
        public event Action<(string cookie, string acquisitionRunId, string acquisitionRunActivityId)> AcquisitionRunActivityRemoved;
        public event Action<(string cookie, CameraOffloadJobModel6 cameraOffloadJobModel)> CameraOffloadJobCreated;
        public event Action<(string cookie, CameraOffloadJobModel6 cameraOffloadJobModel)> CameraOffloadJobUpdated;
        public event Action<(string cookie, string acquisitionRunId, string cameraOffloadJobId)> CameraOffloadJobRemoved;
        public event Action<(string cookie, AcquisitionFileModel acquisitionFileModel)> AcquisitionFileRegistered;

        /// <summary>
        /// Events answers this same object through its events interface, so handlers attached there
        /// are the ones raised by the hub handlers above.
        /// </summary>
        public ICameraOffloadAcquisitionRunUpdatesEvents Events => this;

        /// <summary>
        /// The "All" methods send only a hub method name, while the others also send the one id to
        /// follow. Each answers the string task that SubscribeAsync gives.
        /// </summary>
        public Task<string> SubscribeToAllAcquisitionRunsAsync() => SubscribeAsync(C.SubscribeToAllAcquisitionRuns);
        public Task<string> SubscribeToAcquisitionRunAsync(string acquisitionRunId) => SubscribeAsync(C.SubscribeToAcquisitionRun, acquisitionRunId);
        public Task<string> SubscribeToAllAcquisitionRunActivitiesAsync() => SubscribeAsync(C.SubscribeToAllAcquisitionRunActivities);
        public Task<string> SubscribeToAcquisitionRunActivityAsync(string acquisitionRunActivityId) => SubscribeAsync(C.SubscribeToAcquisitionRunActivity, acquisitionRunActivityId);
        public Task<string> SubscribeToAllCameraOffloadJobsAsync() => SubscribeAsync(C.SubscribeToAllCameraOffloadJobs);
        public Task<string> SubscribeToCameraOffloadJobAsync(string cameraOffloadJobId) => SubscribeAsync(C.SubscribeToCameraOffloadJob, cameraOffloadJobId);
    }
}
