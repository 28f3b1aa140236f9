/*
 * Exposes an integer object-model parameter as IHolderID, leaving all reading and notification to
 * the base class.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class HolderID : ObjectModelParameterInteger, IHolderID
    {
        public HolderID(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }
}
