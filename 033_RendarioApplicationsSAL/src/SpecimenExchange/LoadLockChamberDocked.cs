/*
 * Binds a boolean parameter to ILoadLockChamberDocked, and the exchange device creates it at a
 * fixed instrument path, not one built from its own name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class LoadLockChamberDocked : ObjectModelParameterBoolean, ILoadLockChamberDocked
    {
        public LoadLockChamberDocked(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
