/*
 * Initialize action of the external exchange: an ObjectModelAction bound to the given session and
 * object name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class ExternalInitialize : ObjectModelAction, IInitialize
    {
        public ExternalInitialize(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }
}
