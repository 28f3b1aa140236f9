/*
 * Exposes a named float parameter of type Voltage through IBeamSourceSuppressorVoltage, the
 * interface that IonBeamSourceSuppressorVoltage implements on a control item instead.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class ElectronBeamSourceSuppressorVoltage : ObjectModelParameterFloat<Voltage>, IBeamSourceSuppressorVoltage
    {
        public ElectronBeamSourceSuppressorVoltage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
