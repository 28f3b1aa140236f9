/*
 * Exposes the boolean control item at objectName in the session as IElectronBeamAutoRotationIsOn,
 * inheriting all of its behaviour from ObjectModelControlItemBoolean.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IElectronBeamAutoRotationIsOn" />
    /// <seealso cref="ObjectModelControlItemBoolean" />
    class ElectronBeamAutoRotationIsOn : ObjectModelControlItemBoolean, IElectronBeamAutoRotationIsOn
    {
        public ElectronBeamAutoRotationIsOn(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        { }
    }
}
