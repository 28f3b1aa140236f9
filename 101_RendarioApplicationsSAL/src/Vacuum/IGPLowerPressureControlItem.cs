/*
 * Binds a float control item typed as Pressure to the lower IGP pressure object named at
 * construction, and exposes it as IIGPLowerPressure with nothing added.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// IGPLowerPressure control item.
    /// </summary>
    internal class IGPLowerPressureControlItem : ObjectModelControlItemFloat<Rendario.Common.Quantities.Pressure>, IIGPLowerPressure
    {
        public IGPLowerPressureControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
