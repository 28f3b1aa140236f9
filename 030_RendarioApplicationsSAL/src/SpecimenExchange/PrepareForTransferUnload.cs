/*
 * Object-model action for preparing an unload transfer, built on ObjectModelAction with the given
 * session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class PrepareForTransferUnLoad : ObjectModelAction, IPrepareForTransferUnLoad
    {
        public PrepareForTransferUnLoad(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
    }
}
