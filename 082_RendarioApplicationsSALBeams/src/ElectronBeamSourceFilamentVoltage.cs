/*
 * Exposes a named object-model float parameter of type Voltage as
 * IElectronBeamSourceFilamentVoltage; the constructor only forwards the session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class ElectronBeamSourceFilamentVoltage : ObjectModelParameterFloat<Voltage>, IElectronBeamSourceFilamentVoltage
    {
        public ElectronBeamSourceFilamentVoltage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
