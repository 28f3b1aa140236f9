/*
 * Exposes a named float control item of type Voltage through IBeamSourceSuppressorVoltage, the
 * same interface the electron-beam class implements on a parameter.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class IonBeamSourceSuppressorVoltage : ObjectModelControlItemFloat<Voltage>, IBeamSourceSuppressorVoltage
    {
        public IonBeamSourceSuppressorVoltage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
