/*
 * Binds the boolean control item at the given name to ILoadLockAutomatedMode, and the exchange
 * device creates it under ".AutomatedMode".
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class LoadLockAutomatedMode : ObjectModelControlItemBoolean, ILoadLockAutomatedMode
    {
        public LoadLockAutomatedMode(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
