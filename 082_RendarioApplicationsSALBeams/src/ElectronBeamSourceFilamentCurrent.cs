/*
 * Exposes a named object-model float parameter of type Current as
 * IElectronBeamSourceFilamentCurrent; the constructor only forwards the session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class ElectronBeamSourceFilamentCurrent : ObjectModelParameterFloat<Current>, IElectronBeamSourceFilamentCurrent
    {
        public ElectronBeamSourceFilamentCurrent(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
