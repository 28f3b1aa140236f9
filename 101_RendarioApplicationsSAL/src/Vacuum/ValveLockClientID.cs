/*
 * Exposes a valve lock client ID as a string parameter bound to the given object-model name, with
 * nothing added.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Lock client id for valve.
    /// </summary>
    internal class ValveLockClientID : ObjectModelParameterString, IValveLockClientID
    {
        public ValveLockClientID(ISessionInformation sessionInfo, string objectName)
           : base(sessionInfo, objectName)
        {}
    }
}
