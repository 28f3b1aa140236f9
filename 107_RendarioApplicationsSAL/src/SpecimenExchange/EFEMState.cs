/*
 * EFEM state object that adds nothing to ObjectModelControlItemStringState and passes the session
 * info and object name straight to it.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// The EFEM state automation object.
    /// </summary>
    internal class EFEMState : ObjectModelControlItemStringState, IEFEMState
    {
        public EFEMState(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {

        }
    }
}
