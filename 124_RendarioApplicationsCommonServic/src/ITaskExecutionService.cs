using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Runs instrument tasks for the application.
    /// </summary>
    public interface ITaskExecutionService
    {
        /// <summary>
        /// Sets the optics on the instrument, trying at most the given number of times.
        /// </summary>
        void SetOptics(Optics optics, int attempts);
    }
}
