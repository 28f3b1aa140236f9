/*
 * Connects to the preparation run updates hub, under the service URL plus the SignalR route
 * prefix. It turns each hub message into an event whose tuple starts with the subscription cookie,
 * followed by the payload. Callers subscribe to all preparation runs or image registrations, or to
 * one of them by id. The cookie they get back lets a handler tell which subscription an update
 * belongs to.
 */
using System;
using System.Threading.Tasks;
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.PreparationImage;
using CameraOffloadService.Interfaces.PreparationRun;
using Microsoft.AspNet.SignalR.Client;
using C = CameraOffloadService.Interfaces.Constants;

namespace CameraOffloadService.Proxies
{
    /// <summary>
    /// The updates of preparation runs and their image registrations, from the preparation run updates hub.
    /// </summary>
    public sealed class PreparationRunUpdates : HubUpdatesBase, ICameraOffloadPreparationRunUpdates, ICameraOffloadPreparationRunUpdatesEvents
    {
        /// <summary>
        /// The URL is joined with a slash, so a serviceUrl that ends in a slash gives a double
        /// slash in the hubs URL.
        /// </summary>
        public PreparationRunUpdates(string serviceUrl) : base($"{serviceUrl}/{C.SignalR4RoutePrefix}", C.PreparationRunUpdatesHub)
        {
            // Handlers are registered in the constructor, before any subscribe can start the
            // connection. The SignalR client needs them in place before Start.
            Hub.On<string, PreparationRunModel>(C.PreparationRunCreated, (c, m) => PreparationRunCreated?.Invoke((c, m)));
            Hub.On<string, PreparationRunModel>(C.PreparationRunUpdated, (c, m) => PreparationRunUpdated?.Invoke((c, m)));
            Hub.On<string, string>(C.PreparationRunRemoved, (c, id) => PreparationRunRemoved?.Invoke((c, id)));
            Hub.On<string, RegisterPreparationImageModel>(C.RegisterPreparationImageCreated, (c, m) => RegisterPreparationImageCreated?.Invoke((c, m)));
            Hub.On<string, RegisterPreparationImageModel>(C.RegisterPreparationImageUpdated, (c, m) => RegisterPreparationImageUpdated?.Invoke((c, m)));
            // A removed image registration carries both its preparation run id and its own id.
            Hub.On<string, string, string>(C.RegisterPreparationImageRemoved, (c, run, id) => RegisterPreparationImageRemoved?.Invoke((c, run, id)));
        }

        public event Action<(string cookie, PreparationRunModel preparationRunModel)> PreparationRunCreated;
        public event Action<(string cookie, PreparationRunModel preparationRunModel)> PreparationRunUpdated;
        public event Action<(string cookie, string preparationRunId)> PreparationRunRemoved;
        public event Action<(string cookie, RegisterPreparationImageModel registerPreparationImageModel)> RegisterPreparationImageCreated;
        public event Action<(string cookie, RegisterPreparationImageModel registerPreparationImageModel)> RegisterPreparationImageUpdated;
        public event Action<(string cookie, string preparationRunId, string registerPreparationImageId)> RegisterPreparationImageRemoved;

        /// <summary>
        /// Hands out this instance through the events interface only, so listeners can attach
        /// handlers without reaching the subscribe methods.
        /// </summary>
        public ICameraOffloadPreparationRunUpdatesEvents Events => this;

        /// <summary>
        /// The whole-collection subscriptions send no argument; the single ones send the id as the
        /// hub method's argument.
        /// </summary>
        public Task<string> SubscribeToAllPreparationRunsAsync() => SubscribeAsync(C.SubscribeToAllPreparationRuns);
        public Task<string> SubscribeToPreparationRunAsync(string preparationRunId) => SubscribeAsync(C.SubscribeToPreparationRun, preparationRunId);
        public Task<string> SubscribeToAllRegisterPreparationImagesAsync() => SubscribeAsync(C.SubscribeToAllRegisterPreparationImages);
        public Task<string> SubscribeToRegisterPreparationImageAsync(string registerPreparationImageId) => SubscribeAsync(C.SubscribeToRegisterPreparationImage, registerPreparationImageId);
    }
}
