/*
 * Presents a boolean object-model parameter as ILoadLockChamberDocked, passing the session and
 * object name unchanged to the base class.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class LoadLockChamberDocked : ObjectModelParameterBoolean, ILoadLockChamberDocked
    {
        public LoadLockChamberDocked(ISessionInformation sessionInfo, string objectName): base(sessionInfo, objectName)
        {
        }
    }
}
