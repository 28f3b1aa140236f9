/*
 * Presents the named object-model entry as a Pressure-valued float control item behind
 * ILoadlockPressure; the constructor only forwards session and name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    using Rendario.Common.Quantities;

    internal class LoadlockPressureControlItem : ObjectModelControlItemFloat<Pressure>, ILoadlockPressure
    {
        public LoadlockPressureControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
