/*
 * Exposes a named float control item of type Voltage as ILensC1Voltage; the constructor only
 * forwards the session and name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class LensC1Voltage : ObjectModelControlItemFloat<Voltage>, ILensC1Voltage
    {
        public LensC1Voltage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
