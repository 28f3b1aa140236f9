/*
 * Concrete lens mode control that adds nothing to ElectronBeamLensModeControlBase and passes its
 * constructor arguments straight through.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class ElectronBeamLensModeControl : ElectronBeamLensModeControlBase
    {
        public ElectronBeamLensModeControl(ISessionInformation sessionInfo, string objectModelObjectName)
            : base(sessionInfo, objectModelObjectName)
        {
        }
    }
}
