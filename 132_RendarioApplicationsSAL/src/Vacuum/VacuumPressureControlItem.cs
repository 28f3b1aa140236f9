/*
 * Presents the named object-model entry as a Pressure-valued float control item; unlike its
 * sibling wrappers, it adds no SAL interface of its own.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    using Rendario.Common.Quantities;

    internal class VacuumPressureControlItem : ObjectModelControlItemFloat<Pressure>
    {
        public VacuumPressureControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
