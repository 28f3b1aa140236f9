/*
 * Schedules image registrations of a preparation run through the generic job scheduler, which gets
 * three delegates for the preparation run service.
 */
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.PreparationImage;
using CameraOffloadService.Interfaces.Proxies;

namespace CameraOffloadService.Proxies.Helpers
{
    public sealed class RegisterPreparationImageScheduler
        : JobScheduler<StartRegisterPreparationImageParameters, object, RegisterPreparationImageModel>, IRegisterPreparationImageScheduler
    {
        /// <summary>
        /// The three delegates start a registration, take its id from RegisterPreparationImageId,
        /// and read its current model back by that id.
        /// </summary>
        public RegisterPreparationImageScheduler(ICameraOffloadPreparationRun preparationRun, ICameraOffloadPreparationRunUpdates preparationRunUpdates)
            : base(p => preparationRun.StartRegisterPreparationImageAsync(p), p => p.RegisterPreparationImageId,
                   id => preparationRun.GetRegisterPreparationImageAsync(id))
        {
        }
    }
}
