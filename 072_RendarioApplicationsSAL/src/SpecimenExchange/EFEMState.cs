/*
 * Exposes a string control-item state from the object model under the given name, adding nothing
 * to the base class.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class EFEMState : ObjectModelControlItemStringState, IEFEMState
    {
        public EFEMState(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }
}
