/*
 * Exposes the object-model control item at the given name as a string state, adding nothing beyond
 * the IEFEMState interface.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// SAL-implementation for IEFEMState
    /// </summary>
    internal class EFEMState : ObjectModelControlItemStringState, IEFEMState
    {
        public EFEMState(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
