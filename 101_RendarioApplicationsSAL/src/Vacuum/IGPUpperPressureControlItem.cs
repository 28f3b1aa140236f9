/*
 * Binds a float control item typed as Pressure to the upper IGP pressure object named at
 * construction, and exposes it as IIGPUpperPressure with nothing added.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// IGPUpperPressure control item.
    /// </summary>
    internal class IGPUpperPressureControlItem : ObjectModelControlItemFloat<Rendario.Common.Quantities.Pressure>, IIGPUpperPressure
    {
        public IGPUpperPressureControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
