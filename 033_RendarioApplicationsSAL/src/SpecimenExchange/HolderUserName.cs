/*
 * Binds the string object-model parameter at the given name to IHolderUserName, and the base class
 * supplies all value handling.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class HolderUserName : ObjectModelParameterString, IHolderUserName
    {
        public HolderUserName(ISessionInformation sessionInfo, string objectName)
        : base(sessionInfo, objectName)
        {
        }
    }
}
