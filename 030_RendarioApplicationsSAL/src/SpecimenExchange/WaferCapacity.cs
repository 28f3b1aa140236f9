/*
 * Float object-model parameter exposed as IWaferCapacity, with the session and object name passed
 * to the base.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class WaferCapacity : ObjectModelParameterFloat, IWaferCapacity
    {
        public WaferCapacity(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }
}
