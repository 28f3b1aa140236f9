/*
 * Preparation-run counterpart of the acquisition run updates contract. It follows the same
 * pattern: subscribe to everything or to one id, get back a cookie, and end the subscription with
 * UnsubscribeAsync. It covers preparation runs and preparation image registrations.
 */
using System;
using System.Threading.Tasks;
using CameraOffloadService.Interfaces.PreparationImage;
using CameraOffloadService.Interfaces.PreparationRun;

namespace CameraOffloadService.Interfaces
{
    public interface ICameraOffloadPreparationRunUpdatesEvents
    {
        /// <summary>
        /// As in the acquisition contract, Disconnected carries no cookie or payload.
        /// </summary>
        event Action Disconnected;

        event Action<(string cookie, PreparationRunModel preparationRunModel)> PreparationRunCreated;
        event Action<(string cookie, PreparationRunModel preparationRunModel)> PreparationRunUpdated;
        event Action<(string cookie, string preparationRunId)> PreparationRunRemoved;

        event Action<(string cookie, RegisterPreparationImageModel registerPreparationImageModel)> RegisterPreparationImageCreated;
        event Action<(string cookie, RegisterPreparationImageModel registerPreparationImageModel)> RegisterPreparationImageUpdated;
        /// <summary>
        /// Removing an image registration reports the owning preparation run id along with the
        /// registration id.
        /// </summary>
        event Action<(string cookie, string preparationRunId, string registerPreparationImageId)> RegisterPreparationImageRemoved;
    }

    public interface ICameraOffloadPreparationRunUpdates
    {
        ICameraOffloadPreparationRunUpdatesEvents Events { get; }

        Task<string> SubscribeToAllPreparationRunsAsync();
        Task<string> SubscribeToPreparationRunAsync(string preparationRunId);

        Task<string> SubscribeToAllRegisterPreparationImagesAsync();
        Task<string> SubscribeToRegisterPreparationImageAsync(string registerPreparationImageId);

        Task UnsubscribeAsync(string cookie);
    }
}
