using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// implementation unlockopen specific for WCP valve.
    /// </summary>
    internal class WCPValveUnlockOpened : ObjectModelAction, IWCPValveUnlockOpened
    {

        /// <summary>
        /// Action that releases a valve locked opened.
        /// </summary>
        public WCPValveUnlockOpened(ISessionInformation sessionInfo, string objectName)
           : base(sessionInfo, objectName)
        {}
    }
}
