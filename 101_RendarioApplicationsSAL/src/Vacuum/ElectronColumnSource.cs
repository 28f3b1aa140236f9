using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Implementation of WCP electron column compartment source.
    /// </summary>
    internal class ElectronColumnSource : VacuumCompartment, IElectronColumnSourceCompartement
    {

        /// <summary>
        /// Electron column source sub-compartment, created by its parent under ".Source".
        /// </summary>
        public ElectronColumnSource(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
 
        }
    }
}
