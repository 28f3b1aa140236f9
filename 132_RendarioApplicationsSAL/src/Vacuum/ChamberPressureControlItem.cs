/*
 * Presents the named object-model entry as a float control item in Pressure units, typed as
 * IChamberPressure; the constructor only forwards session and name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    using Rendario.Common.Quantities;

    internal class ChamberPressureControlItem : ObjectModelControlItemFloat<Pressure>,
        IChamberPressure
    {
        public ChamberPressureControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
