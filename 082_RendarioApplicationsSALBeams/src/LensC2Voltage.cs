/*
 * Exposes a named float control item of type Voltage as ILensC2Voltage; the constructor only
 * forwards the session and name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    class LensC2Voltage : ObjectModelControlItemFloat<Voltage>, ILensC2Voltage
    {
        public LensC2Voltage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
