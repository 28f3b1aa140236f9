/*
 * Exposes a string object-model parameter as IHolderUserName, leaving all reading and notification
 * to the base class.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class HolderUserName : ObjectModelParameterString, IHolderUserName
    {
        public HolderUserName(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }
}
