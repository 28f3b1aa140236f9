/*
 * Binds a boolean control item in the object model to ILoadLockAutomatedMode; the constructor only
 * forwards the session and object name to the base class.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// The device load lock automated mode.
    /// </summary>
    internal class LoadLockAutomatedMode : ObjectModelControlItemBoolean, ILoadLockAutomatedMode
    {
        public LoadLockAutomatedMode(ISessionInformation sessionInfo, string objectName): base(sessionInfo, objectName)
        {
        }
    }
}
