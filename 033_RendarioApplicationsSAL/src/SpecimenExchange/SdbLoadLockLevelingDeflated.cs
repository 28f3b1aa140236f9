/*
 * Binds the boolean control item at the given name to ISdbLoadLockLevelingDeflated, which
 * OMObjectLoadLock exposes as IsLevelingDeflated.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class SdbLoadLockLevelingDeflated : ObjectModelControlItemBoolean, ISdbLoadLockLevelingDeflated
    {
        public SdbLoadLockLevelingDeflated(ISessionInformation sessionInfo, string objectName)
                  : base(sessionInfo, objectName)
        {
        }

    }
}
