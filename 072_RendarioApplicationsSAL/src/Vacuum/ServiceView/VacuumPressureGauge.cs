/*
 * Adapts an instrument vacuum gauge for the service view. It reports pressure and state as
 * IActualValue objects that read the gauge on demand and follow its change events. Each
 * ActualValueReport gets four delegates: one reads the raw instrument value, one converts it to
 * the SAL type, and two add and remove an event handler. The static stateDictionary translates
 * instrument gauge states into SAL gauge states.
 */
namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Quantities;
    using Rendario.XT.Common.gen;
    using System.Collections.Generic;
    using InstrumentVacuumGauge = Rendario.XT.Instrument.gen.VacuumGauge;
    using IInstrumentVacuumGauge = Rendario.XT.Instrument.gen.IVacuumGauge;
    using InstrumentGaugeState = Rendario.XT.Instrument.gen.VacuumGaugeState;

    /// <summary>
    /// Callers can use CheckType before constructing an instance, because the constructor expects
    /// the object-model object to be an instrument VacuumGauge.
    /// </summary>
    internal class VacuumPressureGauge : ObjectModelObject, IVacuumPressureGauge, IVacuumGauge, IServiceViewElement
    {
        private readonly InstrumentVacuumGauge gauge;
        private readonly ActualValueReport<VacuumGaugeState, InstrumentGaugeState> state;
        private readonly ActualValueReport<Pressure, double> pressure;

        public VacuumPressureGauge(RendarioObjectmodelObject omObject, string name) : base(omObject, name)
        {
            // The gauge is fetched once and captured by all four lambdas of both reports.
            this.gauge = GetOMObject<InstrumentVacuumGauge>();
            // Pressure is read through the GetPressure out parameter, and the raw double is
            // wrapped in a Pressure quantity. The handler is wrapped in the PressureChanged
            // delegate type for both subscribe and unsubscribe.
            this.pressure = new ActualValueReport<Pressure, double>(
                () => { double val; ((IInstrumentVacuumGauge)gauge).GetPressure(out val); return val; },
                p => new Pressure(p),
                handler => gauge.PressureChanged += new Rendario.XT.Instrument.gen.IVacuumGaugeEvents_OnPressureChangedEventHandler(handler),
                handler => gauge.PressureChanged -= new Rendario.XT.Instrument.gen.IVacuumGaugeEvents_OnPressureChangedEventHandler(handler));

            // State is read through GetState into a freshly constructed instrument state value. It
            // is then translated by the lambda below and tracked through the StateChanged event.
            this.state = new ActualValueReport<VacuumGaugeState, InstrumentGaugeState>(
                () => { InstrumentGaugeState state = new InstrumentGaugeState(); ((IInstrumentVacuumGauge)gauge).GetState(out state); return state; },
                (internalState) => {
                    // States are translated through stateDictionary, so, for example,
                    // enVacuumGaugeState_Fault becomes VacuumGaugeState.Fault.
                    VacuumGaugeState result = VacuumGaugeState.NotSupported;
                    stateDictionary.TryGetValue(internalState, out result);
                    return result;
                },
                handler => gauge.StateChanged += new Rendario.XT.Instrument.gen.IVacuumGaugeEvents_OnStateChangedEventHandler(handler),
                handler => gauge.StateChanged -= new Rendario.XT.Instrument.gen.IVacuumGaugeEvents_OnStateChangedEventHandler(handler));
        }

        public IActualValue<Pressure> Pressure { get { return pressure; } }

        public IActualValue<VacuumGaugeState> State { get { return state; } }

        /// <summary>
        /// Hides the inherited Name and returns ObjectName instead.
        /// </summary>
        public new string Name { get { return ObjectName; } }

        public static bool CheckType(RendarioObjectmodelObject omObject)
        {
            return omObject is InstrumentVacuumGauge;
        }

        /// <summary>
        /// A static table shared by all gauges, mapping each of the eight instrument states one to
        /// one onto the SAL state of the same meaning.
        /// </summary>
        private static Dictionary<InstrumentGaugeState, VacuumGaugeState> stateDictionary = new Dictionary<InstrumentGaugeState, VacuumGaugeState>
        {
            { InstrumentGaugeState.enVacuumGaugeState_Busy, VacuumGaugeState.Busy },
            { InstrumentGaugeState.enVacuumGaugeState_Fault, VacuumGaugeState.Fault },
            { InstrumentGaugeState.enVacuumGaugeState_Off, VacuumGaugeState.Off },
            { InstrumentGaugeState.enVacuumGaugeState_On, VacuumGaugeState.On },
            { InstrumentGaugeState.enVacuumGaugeState_Ready, VacuumGaugeState.Ready },
            { InstrumentGaugeState.enVacuumGaugeState_Unknown, VacuumGaugeState.Unknown },
            { InstrumentGaugeState.enVacuumGaugeState_NotSupported, VacuumGaugeState.NotSupported },
            { InstrumentGaugeState.enVacuumGaugeState_VentLimited, VacuumGaugeState.VentLimited }
        };
    }
}
