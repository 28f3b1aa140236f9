/*
 * Binds a boolean control item that reports whether load-lock leveling is deflated, forwarding the
 * session and object name unchanged to ObjectModelControlItemBoolean.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// The device load lock leveling deflated.
    /// </summary>
    internal class SdbLoadLockLevelingDeflated : ObjectModelControlItemBoolean, ISdbLoadLockLevelingDeflated
    {
        public SdbLoadLockLevelingDeflated(ISessionInformation sessionInfo,string objectName) : base (
            sessionInfo, objectName)
        {
        }
    }
}
