/*
 * Exposes a named float parameter of type Voltage through IBeamSourceExtractorVoltage, the
 * interface that IonBeamSourceExtractorVoltage implements on a control item instead.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class ElectronBeamSourceExtractorVoltage : ObjectModelParameterFloat<Voltage>, IBeamSourceExtractorVoltage
    {
        public ElectronBeamSourceExtractorVoltage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
