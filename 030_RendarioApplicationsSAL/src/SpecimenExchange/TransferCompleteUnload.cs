/*
 * Object-model action marking an unload transfer complete, built on ObjectModelAction with the
 * given session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class TransferCompleteUnLoad : ObjectModelAction, ITransferCompleteUnLoad
    {
        public TransferCompleteUnLoad(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }
}
