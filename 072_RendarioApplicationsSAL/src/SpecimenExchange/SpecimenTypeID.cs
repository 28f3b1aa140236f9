/*
 * Exposes a string object-model parameter as ISpecimenTypeID, passing the session and name
 * unchanged to the base class.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class SpecimenTypeID : ObjectModelParameterString, ISpecimenTypeID
    {
        public SpecimenTypeID(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }
}
