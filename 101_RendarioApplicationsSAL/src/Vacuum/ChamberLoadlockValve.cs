using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Valve between chamber and loadlock, the interior access of the WCP loadlock.
    /// </summary>
    internal class ChamberLoadlockValve : VacuumCompartmentAccess, IWCPInteriorAccess
    {
        /// <summary>
        /// Inherits the full open, close and lock action set of a vacuum access.
        /// </summary>
        public ChamberLoadlockValve(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
