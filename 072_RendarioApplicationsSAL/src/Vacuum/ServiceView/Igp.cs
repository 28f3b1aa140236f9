/*
 * Wraps one ion getter pump from the vacuum scheme as a service view element with two live values:
 * whether it runs, and its pressure. The constructor fetches the object-model pump once. It then
 * builds each value from four delegates: a reader, a converter, and a pair that attach and detach
 * a handler on the matching pump event. Model creates this class by reflection when CheckType
 * matches.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    internal class Igp : ObjectModelObject, IVacuumIgp, IServiceViewElement
    {
        private readonly XT.Instrument.gen.VacuumIgp _igp;
        private readonly ActualValueReport<bool, XT.Instrument.gen.VacuumIgpState> _isOnStateReport;
        private readonly ActualValueReport<Pressure, double> _pressure;
        
        public Igp(RendarioObjectmodelObject omObject, string name) : base(omObject, name)
        {
            _igp = GetOMObject<XT.Instrument.gen.VacuumIgp>();
            // IsOn is true only for the running state; any other reported state reads as false.
            _isOnStateReport = new ActualValueReport<bool, XT.Instrument.gen.VacuumIgpState>(
                () => {XT.Instrument.gen.VacuumIgpState ccState = default(XT.Instrument.gen.VacuumIgpState); _igp.GetState(out ccState); return ccState; }, 
                state => XT.Instrument.gen.VacuumIgpState.VacuumIgpStateRunning == state,
                handler => _igp.StateChanged += new XT.Instrument.gen.IVacuumIgpEvents_OnStateChangedEventHandler(handler),
                handler => _igp.StateChanged -= new XT.Instrument.gen.IVacuumIgpEvents_OnStateChangedEventHandler(handler));
            // Pressure takes the raw double from GetPressure and wraps it unchanged in a Pressure
            // quantity.
            _pressure = new ActualValueReport<Pressure, double>(
                () => { double p; _igp.GetPressure(out p); return p; },
                p => new Pressure(p),
                handler => _igp.PressureChanged += new XT.Instrument.gen.IVacuumIgpEvents_OnPressureChangedEventHandler(handler),
                handler => _igp.PressureChanged -= new XT.Instrument.gen.IVacuumIgpEvents_OnPressureChangedEventHandler(handler));
        }

        public string Name { get { return ObjectName; } }

        public IActualValue<bool> IsOn { get { return _isOnStateReport; } }

        public IActualValue<Pressure> Pressure { get { return _pressure; } }
        
        public static bool CheckType(RendarioObjectmodelObject omObject)
        {
            return (omObject is XT.Instrument.gen.VacuumIgp);
        }
    }
}
