/*
 * Exposes a named object-model float parameter of type Voltage as
 * IElectronBeamSourceCoulombVoltage; the constructor only forwards the session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class ElectronBeamSourceCoulombVoltage : ObjectModelParameterFloat<Voltage>, IElectronBeamSourceCoulombVoltage
    {
        public ElectronBeamSourceCoulombVoltage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
