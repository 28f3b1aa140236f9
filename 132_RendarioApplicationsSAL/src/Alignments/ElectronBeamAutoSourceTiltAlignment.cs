/*
 * Exposes the object-model action at objectName as IAutoSourceTiltAlignment, taking all of its
 * behaviour unchanged from ObjectModelAction.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IAutoSourceTiltAlignment" />
    /// <seealso cref="ObjectModelAction" />
    class ElectronBeamAutoSourceTiltAlignment : ObjectModelAction, IAutoSourceTiltAlignment
    {
        public ElectronBeamAutoSourceTiltAlignment(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {
        }
    }
}
