/*
 * Six typed pressure control items, each a float control item of Pressure tagged with its own
 * interface so callers can ask for a specific reading by type. None adds behaviour: each
 * constructor passes the session and object name straight to the base. VacuumPressures creates a
 * fresh one each time a matching property is read.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// implmentation of the chamber pressure to adhere to the interface for the control item
    /// </summary>
    internal class ChamberPressureControlItem : ObjectModelControlItemFloat<Pressure>, IChamberPressure
    {
        public ChamberPressureControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// The upper and lower IGP pressures share a base and differ only in interface, which is the
    /// type VacuumPressures exposes them as.
    /// </summary>
    internal class IGPUpperPressureControlItem : ObjectModelControlItemFloat<Pressure>, IIGPUpperPressure
    {
        public IGPUpperPressureControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class IGPLowerPressureControlItem : ObjectModelControlItemFloat<Pressure>, IIGPLowerPressure
    {
        public IGPLowerPressureControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class LoadlockPressureControlItem : ObjectModelControlItemFloat<Pressure>, ILoadlockPressure
    {
        public LoadlockPressureControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class ESourcePressureControlItem : ObjectModelControlItemFloat<Pressure>, IESourcePressure
    {
        public ESourcePressureControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class EColumPressure2ControlItem : ObjectModelControlItemFloat<Pressure>, IEColumPressure2
    {
        public EColumPressure2ControlItem(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
