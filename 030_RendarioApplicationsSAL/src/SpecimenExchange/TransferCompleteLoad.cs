/*
 * Object-model action marking a load transfer complete, built on ObjectModelAction with the given
 * session and name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class TransferCompleteLoad : ObjectModelAction, ITransferCompleteLoad
    {
        public TransferCompleteLoad(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }
}
