/*
 * Exposes a named object-model float parameter of type Voltage as IElectronBeamSourceC1Voltage;
 * the constructor only forwards the session and name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class ElectronBeamSourceC1Voltage : ObjectModelParameterFloat<Voltage>, IElectronBeamSourceC1Voltage
    {
        public ElectronBeamSourceC1Voltage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
