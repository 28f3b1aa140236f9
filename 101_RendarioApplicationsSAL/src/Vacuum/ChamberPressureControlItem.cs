/*
 * Binds a float control item typed as Pressure to the chamber pressure object named at
 * construction, and exposes it through IChamberPressure with nothing added.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Chamber pressure control item.
    /// </summary>
    internal class ChamberPressureControlItem : ObjectModelControlItemFloat<Rendario.Common.Quantities.Pressure>, IChamberPressure
    {
        public ChamberPressureControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
