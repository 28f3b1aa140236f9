/*
 * Presents the named object-model entry as a Pressure-valued float control item behind
 * IIGPLowerPressure; the constructor only forwards session and name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    using Rendario.Common.Quantities;

    internal class IGPLowerPressureControlItem : ObjectModelControlItemFloat<Pressure>, IIGPLowerPressure
    {
        public IGPLowerPressureControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
