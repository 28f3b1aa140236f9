/*
 * Presents the named object-model entry as a Pressure-valued float control item behind
 * IESourcePressure, adding no behavior beyond its base class.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    using Rendario.Common.Quantities;

    internal class ESourcePressureControlItem : ObjectModelControlItemFloat<Pressure>, IESourcePressure
    {
        public ESourcePressureControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
