/*
 * Wraps an object-model VacuumRotaryPump as IVacuumRotaryPump and exposes only its name and an
 * on/off report. The constructor fetches the underlying pump once and builds the report from
 * ReadState, a converter to bool and the IsOn handler callbacks.
 */
using Rendario.Applications.SAL.Exceptions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Vacuum;
using Common;
using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    internal partial class RotaryPump : ObjectModelObject, IVacuumRotaryPump
    {
        private readonly xTInstrument.VacuumRotaryPump rotaryPump;
        private readonly ActualValueReport<bool, xTInstrument.VacuumRotaryPumpState> isOnStateReport;

        public RotaryPump(RendarioObjectmodelObject omObject, string name) : base(omObject, name)
        {
            rotaryPump = GetOMObject<xTInstrument.VacuumRotaryPump>();
            // True only for VacuumRotaryPumpStateOn, and any other state reads as false.
            isOnStateReport = new ActualValueReport<bool, xTInstrument.VacuumRotaryPumpState>(
                () => ReadState(),
                state => xTInstrument.VacuumRotaryPumpState.VacuumRotaryPumpStateOn == state,
                AddIsOnHandler,
                RemoveIsOnHandler);
        }

        public string Name => this.ObjectName;
        public IActualValue<bool> IsOn => isOnStateReport;

        /// <summary>
        /// Lets a caller test whether an object-model object is a VacuumRotaryPump before wrapping
        /// it with this class.
        /// </summary>
        public static bool CheckType(RendarioObjectmodelObject omObject)
        {
            return omObject is xTInstrument.VacuumRotaryPump;
        }

        private xTInstrument.VacuumRotaryPumpState ReadState()
	{
		// Set to default because GetState takes it by ref.
		xTInstrument.VacuumRotaryPumpState result = default;

		((xTInstrument.IVacuumRotaryPump)rotaryPump).GetState(ref result);
		return result;
	}
    }
}
