/*
 * Presents the named object-model entry as a Pressure-valued float control item behind
 * IEColumPressure2, adding no behavior beyond its base class.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    using Rendario.Common.Quantities;

    internal class EColumPressure2ControlItem : ObjectModelControlItemFloat<Pressure>, IEColumPressure2
    {
        public EColumPressure2ControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
