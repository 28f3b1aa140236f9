using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Implementation of lockopen specific for WCP
    /// </summary>
    internal class WCPValveLockOpen : ObjectModelAction, IWCPValveLockOpen
    {
        /// <summary>
        /// Action that locks the valve in its opened position.
        /// </summary>
        public WCPValveLockOpen(ISessionInformation sessionInfo, string objectName)
           : base(sessionInfo, objectName)
        {}
    }
}
