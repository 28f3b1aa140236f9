using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Reports the gas needle position feature as never available.
    /// </summary>
    internal class GasNeedlePosition : IIsAvailable, IGasNeedlePosition
    {
        private readonly PatterningInterfacesProvider patterningInterfacesProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="GasNeedlePosition"/> class.
        /// </summary>
        /// <param name="patterningInterfacesProvider">Interface zum persistenten PatterningApplicationRepository kapselt Versions-Anpasung.</param>
        public GasNeedlePosition(PatterningInterfacesProvider patterningInterfacesProvider)
        {
            this.patterningInterfacesProvider = patterningInterfacesProvider;
        }

        public bool IsAvailable
        {
            get
            {
                // The result is always false, whatever the provider holds.
                return false;
            }
        }
    }
}
