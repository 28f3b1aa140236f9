/*
 * Exposes the boolean control item at objectName in the session as
 * IElectronBeamFocusCenteringIsOn, inheriting all of its behaviour from
 * ObjectModelControlItemBoolean.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IElectronBeamFocusCenteringIsOn" />
    /// <seealso cref="ObjectModelControlItemBoolean" />
    class ElectronBeamFocusCenteringIsOn : ObjectModelControlItemBoolean, IElectronBeamFocusCenteringIsOn
    {
        public ElectronBeamFocusCenteringIsOn(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        { }
    }
}
