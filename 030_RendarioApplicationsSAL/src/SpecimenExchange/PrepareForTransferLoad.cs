/*
 * Object-model action for preparing a load transfer, built on ObjectModelAction with the given
 * session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class PrepareForTransferLoad : ObjectModelAction, IPrepareForTransferLoad
    {
        public PrepareForTransferLoad(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }
}
