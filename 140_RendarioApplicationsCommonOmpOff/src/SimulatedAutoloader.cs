using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Interface.Simulation
{
    /// <summary>
    /// The autoloader of the offline instrument when no remote autoloader simulator is used.
    /// </summary>
    internal class SimulatedAutoloader : IAutoloader
    {
        public SimulatedAutoloader(bool isLegacyAutoloader = false)
        {
            IsLegacyAutoloader = isLegacyAutoloader;
        }

        /// <summary>
        /// Whether it stands for the legacy autoloader, which the feature flag enables.
        /// </summary>
        public bool IsLegacyAutoloader { get; }
    }
}
