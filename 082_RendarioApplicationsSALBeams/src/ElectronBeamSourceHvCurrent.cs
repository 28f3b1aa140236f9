/*
 * Exposes a named object-model float parameter of type Current as IElectronBeamSourceHvCurrent;
 * the constructor only forwards the session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class ElectronBeamSourceHvCurrent : ObjectModelParameterFloat<Current>, IElectronBeamSourceHvCurrent
    {
        public ElectronBeamSourceHvCurrent(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
