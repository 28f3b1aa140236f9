/*
 * Binds a float control item typed as Pressure to the second electron column pressure object named
 * at construction, and exposes it as IEColumPressure2 unchanged.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// EColumn2 pressure control item.
    /// </summary>
    internal class EColumPressure2ControlItem : ObjectModelControlItemFloat<Rendario.Common.Quantities.Pressure>, IEColumPressure2
    {
        public EColumPressure2ControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
