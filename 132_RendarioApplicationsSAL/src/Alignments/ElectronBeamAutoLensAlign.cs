/*
 * Exposes the object-model action at objectName as IElectronBeamAutoLensAlign, inheriting all of
 * its behaviour from ObjectModelAction.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IElectronBeamAutoLensAlign" />
    /// <seealso cref="ObjectModelAction" />
    class ElectronBeamAutoLensAlign : ObjectModelAction, IElectronBeamAutoLensAlign
    {
        public ElectronBeamAutoLensAlign(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {
        }
    }
}
