using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Loadlock door, the exterior access of the WCP loadlock.
    /// </summary>
    internal class LoadlockDoor : VacuumCompartmentAccess, IWCPExteriorAccess
    {
        /// <summary>
        /// Inherits the full open, close and lock action set of a vacuum access.
        /// </summary>
        public LoadlockDoor(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
