/*
 * Binds a float control item typed as Pressure to the loadlock pressure object named at
 * construction, and exposes it as ILoadlockPressure unchanged.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Loadlock pressure control item.
    /// </summary>
    internal class LoadlockPressureControlItem : ObjectModelControlItemFloat<Rendario.Common.Quantities.Pressure>, ILoadlockPressure
    {
        public LoadlockPressureControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
