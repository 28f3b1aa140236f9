using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Implementation of WCP electron column compartment middle.
    /// </summary>
    internal class ElectronColumnMiddle : VacuumCompartment, IElectronColumnMiddleCompartement
    {
        /// <summary>
        /// Electron column middle sub-compartment, created by its parent under ".Middle".
        /// </summary>
        public ElectronColumnMiddle(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
