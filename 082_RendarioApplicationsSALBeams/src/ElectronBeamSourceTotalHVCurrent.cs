/*
 * Exposes a named object-model float parameter of type Current as
 * IElectronBeamSourceTotalHVCurrent; the constructor only forwards the session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class ElectronBeamSourceTotalHVCurrent : ObjectModelParameterFloat<Current>, IElectronBeamSourceTotalHVCurrent
    {
        public ElectronBeamSourceTotalHVCurrent(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
