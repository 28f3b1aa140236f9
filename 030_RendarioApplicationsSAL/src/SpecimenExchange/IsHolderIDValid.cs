/*
 * Boolean object-model parameter exposed as IIsHolderIDValid, passing the session and object name
 * to the base class.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class IsHolderIDValid : ObjectModelParameterBoolean, IIsHolderIDValid
    {
        public IsHolderIDValid(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }
}
