/*
 * Binds individual pressure interfaces to ObjectModelControlItemFloat<Pressure>. Each class adds
 * no behaviour of its own. Its constructor passes the session and object name to the base, so the
 * object name chosen by the caller decides which microscope pressure is read. The classes differ
 * only in the interface they expose.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class ChamberPressureControlItem : ObjectModelControlItemFloat<Pressure>, IChamberPressure
    {
        /// <summary>
        /// Constructs an instance of the <see cref="ChamberPressureControlItem"/> object.
        /// </summary>
        /// <param name="sessionInfo">The session information to use to communicate with the backend microscope.</param>
        /// <param name="objectName">The name of the microscope object that represents this object.</param>
        public ChamberPressureControlItem(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    internal class IGPUpperPressureControlItem : ObjectModelControlItemFloat<Pressure>, IIGPUpperPressure
    {
        public IGPUpperPressureControlItem(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    internal class IGPLowerPressureControlItem : ObjectModelControlItemFloat<Pressure>, IIGPLowerPressure
    {
        public IGPLowerPressureControlItem(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    internal class LoadlockPressureControlItem : ObjectModelControlItemFloat<Pressure>, ILoadlockPressure
    {
        public LoadlockPressureControlItem(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    internal class ESourcePressureControlItem : ObjectModelControlItemFloat<Pressure>, IESourcePressure
    {
        public ESourcePressureControlItem(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }

    /// <summary>
    /// Same pattern as the classes above, written with a one-line constructor body.
    /// </summary>
    internal class EColumPressure2ControlItem : ObjectModelControlItemFloat<Pressure>, IEColumPressure2
    {
        public EColumPressure2ControlItem(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }

}
