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
        void SetOptics(Optics optics, double attempts);

        /// <summary>
        /// Sets STEM optics on the instrument; with retry set, a failed try is made once more.
        /// </summary>
        void SetStemOptics(Optics optics, bool retry);
    }
}
