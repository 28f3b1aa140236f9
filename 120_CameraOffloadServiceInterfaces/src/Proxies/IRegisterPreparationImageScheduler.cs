using CameraOffloadService.Interfaces.PreparationImage;

namespace CameraOffloadService.Interfaces.Proxies
{
    /// <summary>
    /// Starts the registrations of preparation images.
    /// </summary>
    public interface IRegisterPreparationImageScheduler : IJobScheduler<StartRegisterPreparationImageParameters, RegisterPreparationImageModel>
    {
    }
}
