/*
 * Wraps one rotary pump from the vacuum scheme as a service view element whose only live value is
 * whether the pump is on. The report reads the pump state and converts it to a bool. It attaches
 * and detaches handlers on the pump's StateChanged event. Model creates this class by reflection
 * when CheckType matches.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    internal class RotaryPump : ObjectModelObject, IVacuumRotaryPump, IServiceViewElement
    {
        private readonly XT.Instrument.gen.VacuumRotaryPump _rotaryPump;
        private readonly ActualValueReport<bool, XT.Instrument.gen.VacuumRotaryPumpState> _isOnStateReport;

        public RotaryPump(RendarioObjectmodelObject omObject, string name) : base(omObject, name)
        {
            _rotaryPump = GetOMObject<XT.Instrument.gen.VacuumRotaryPump>();
            // IsOn is true only for the On state; any other reported state reads as false.
            _isOnStateReport = new ActualValueReport<bool, XT.Instrument.gen.VacuumRotaryPumpState>(
                () =>
                {
                    XT.Instrument.gen.VacuumRotaryPumpState ccState = default(XT.Instrument.gen.VacuumRotaryPumpState);
                    _rotaryPump.GetState(out ccState);
                    return ccState;
                },
                state => XT.Instrument.gen.VacuumRotaryPumpState.VacuumRotaryPumpStateOn == state,
                handler => _rotaryPump.StateChanged += new XT.Instrument.gen.IVacuumRotaryPumpEvents_OnStateChangedEventHandler(handler),
                handler => _rotaryPump.StateChanged -= new XT.Instrument.gen.IVacuumRotaryPumpEvents_OnStateChangedEventHandler(handler));
        }

        public string Name { get { return ObjectName; } }

        public IActualValue<bool> IsOn { get { return _isOnStateReport; } }
    
        /// <summary>
        /// Listed in Model's check list; any object of the object-model rotary pump type passes.
        /// </summary>
        public static bool CheckType(RendarioObjectmodelObject omObject)
        {
            return (omObject is XT.Instrument.gen.VacuumRotaryPump);
        }
    }
}
