/*
 * Shared base for the wafer sensing points: a boolean parameter that the base class presents as a
 * SenseState.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class SenseWaferElement : ObjectModelParameterBooleanToSenseState, ISenseWaferElement
    {
        public SenseWaferElement(ISessionInformation sessionInfo, string objectName)
             : base(sessionInfo, objectName)
        {
        }
    }
}
