/*
 * Binds a float control item typed as Pressure to the electron source pressure object named at
 * construction, and exposes it as IESourcePressure with nothing added.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// ESource pressure control item.
    /// </summary>
    internal class ESourcePressureControlItem : ObjectModelControlItemFloat<Rendario.Common.Quantities.Pressure>, IESourcePressure
    {
        public ESourcePressureControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
