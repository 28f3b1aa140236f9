/*
 * Holds the two hub update objects, one for acquisition runs and one for preparation runs, built
 * from the same host name and port, and disposes them together.
 */
using System;
using CameraOffloadService.Interfaces;
using Core.Shared.Utilities.Interfaces.Services;

namespace CameraOffloadService.Proxies
{
    /// <summary>
    /// The updates of the camera offload service, from its SignalR hubs.
    /// </summary>
    public sealed class CameraOffloadUpdatesProxy : ProxyBase, ICameraOffloadUpdates, IDisposable
    {
        public CameraOffloadUpdatesProxy(IHttpClientService httpClientService, string hostName, uint portNumber) : base(httpClientService)
        {
            // httpClientService goes only to the base class; the update objects get just the
            // service URL.
            var serviceUrl = Core.Shared.Utilities.Constants.GetServiceURL(hostName, portNumber);
            acquisitionRun = new AcquisitionRunUpdates(serviceUrl);
            preparationRun = new PreparationRunUpdates(serviceUrl);
        }

        private readonly AcquisitionRunUpdates acquisitionRun;
        private readonly PreparationRunUpdates preparationRun;

        public ICameraOffloadPreparationRunUpdates PreparationRun => preparationRun;
        public ICameraOffloadAcquisitionRunUpdates AcquisitionRun => acquisitionRun;

        public void Dispose()
        {
            // Both are disposed, the acquisition run updates first.
            acquisitionRun.Dispose();
            preparationRun.Dispose();
        }
    }
}
