/*
 * Binds the integer object-model parameter at the given name to IHolderID, with all behaviour
 * coming from the base class.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class HolderID : ObjectModelParameterInteger, IHolderID
    {
        public HolderID(ISessionInformation sessionInfo, string objectName)
        : base(sessionInfo, objectName)
        {
        }
    }
}
