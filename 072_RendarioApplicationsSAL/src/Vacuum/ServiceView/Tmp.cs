/*
 * Wraps one turbo pump from the vacuum scheme as a service view element with six live values: on,
 * state, speed percentage, standby mode, fan and speed-ready. Each value is an ActualValueReport
 * built from a reader over an out-parameter getter, a converter, and attach and detach delegates
 * for the matching pump event. IsOn and State both read the same GetState call and both hook
 * StateChanged, so they follow the same event.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    internal class Tmp : ObjectModelObject, IVacuumTmp, IServiceViewElement
    {
        private readonly XT.Instrument.gen.VacuumTurboPump _tmp;
        private readonly ActualValueReport<bool, XT.Instrument.gen.VacuumTurboPumpState> _isOnStateReport;
        private readonly ActualValueReport<Vacuum.VacuumTurboPumpState, XT.Instrument.gen.VacuumTurboPumpState> _stateReport;
        /// <summary>
        /// Raw and exposed types are the same for the speed report and the three flag reports, so
        /// their converters are identity functions.
        /// </summary>
        private readonly ActualValueReport<int, int> _speedPercentage;
        private readonly ActualValueReport<bool, bool> _standByMode;
        private readonly ActualValueReport<bool, bool> _fanIsOn;
        private readonly ActualValueReport<bool, bool> _speedReady;
        /// <summary>
        /// Maps object-model turbo pump states to the session enumeration. As an instance field
        /// initialiser it runs before the constructor body, so the State converter can use it.
        /// </summary>
        private readonly Dictionary<XT.Instrument.gen.VacuumTurboPumpState, Vacuum.VacuumTurboPumpState>
            turboPumpStateDictionary = new Dictionary<XT.Instrument.gen.VacuumTurboPumpState, Vacuum.VacuumTurboPumpState>
            {
                {XT.Instrument.gen.VacuumTurboPumpState.VacuumTurboPumpStateUnknown, Vacuum.VacuumTurboPumpState.StateUnknown},
                {XT.Instrument.gen.VacuumTurboPumpState.VacuumTurboPumpStateOff, Vacuum.VacuumTurboPumpState.StateOff},
                {XT.Instrument.gen.VacuumTurboPumpState.VacuumTurboPumpStateStarting, Vacuum.VacuumTurboPumpState.StateStarting},
                {XT.Instrument.gen.VacuumTurboPumpState.VacuumTurboPumpStateRunning, Vacuum.VacuumTurboPumpState.StateRunning}
            };

        public Tmp(RendarioObjectmodelObject omObject, string name) : base(omObject, name)
        {
            // The pump is fetched once and captured by every reader and handler delegate below.
            _tmp = GetOMObject<XT.Instrument.gen.VacuumTurboPump>();
            // IsOn is true only for the running state, so a pump that is starting reads as off
            // even while State reports StateStarting.
            _isOnStateReport = new ActualValueReport<bool, XT.Instrument.gen.VacuumTurboPumpState>(
                () => { XT.Instrument.gen.VacuumTurboPumpState ccState = default(XT.Instrument.gen.VacuumTurboPumpState); _tmp.GetState(out ccState); return ccState; },
                state => XT.Instrument.gen.VacuumTurboPumpState.VacuumTurboPumpStateRunning == state,
                handler => _tmp.StateChanged += new XT.Instrument.gen.IVacuumTurboPumpEvents_OnStateChangedEventHandler(handler),
                handler => _tmp.StateChanged -= new XT.Instrument.gen.IVacuumTurboPumpEvents_OnStateChangedEventHandler(handler));
            // State converts through the dictionary; for example, a raw running state becomes
            // StateRunning and a raw off state becomes StateOff.
            _stateReport = new ActualValueReport<Vacuum.VacuumTurboPumpState, XT.Instrument.gen.VacuumTurboPumpState>(
                () => { XT.Instrument.gen.VacuumTurboPumpState ccState = default(XT.Instrument.gen.VacuumTurboPumpState); _tmp.GetState(out ccState); return ccState; },
            state =>
                {
                    Vacuum.VacuumTurboPumpState st = Vacuum.VacuumTurboPumpState.Undefined;
                    turboPumpStateDictionary.TryGetValue(state, out st);
                    return st;
                },
                handler => _tmp.StateChanged += new XT.Instrument.gen.IVacuumTurboPumpEvents_OnStateChangedEventHandler(handler),
                handler => _tmp.StateChanged -= new XT.Instrument.gen.IVacuumTurboPumpEvents_OnStateChangedEventHandler(handler));
            // The speed percentage passes through as the int the pump reports; no scaling or range
            // check is applied here.
            _speedPercentage = new ActualValueReport<int, int>(
                () => { int spercentage; _tmp.GetSpeedPercentage(out spercentage); return spercentage; },
                sPercentage => sPercentage,
                handler => _tmp.SpeedChanged += new XT.Instrument.gen.IVacuumTurboPumpEvents_OnSpeedPercentageChangedEventHandler(handler),
                handler => _tmp.SpeedChanged -= new XT.Instrument.gen.IVacuumTurboPumpEvents_OnSpeedPercentageChangedEventHandler(handler));
            // Standby mode, fan and speed-ready are plain booleans passed through unchanged, each
            // tied to its own pump event.
            _standByMode = new ActualValueReport<bool, bool>(
                () => { bool sByMode; _tmp.GetStandByMode(out sByMode); return sByMode; },
                sByMode => sByMode,
                handler => _tmp.StandByModeChanged += new XT.Instrument.gen.IVacuumTurboPumpEvents_OnStandbyModeChangedEventHandler(handler),
                handler => _tmp.StandByModeChanged -= new XT.Instrument.gen.IVacuumTurboPumpEvents_OnStandbyModeChangedEventHandler(handler));
            _fanIsOn = new ActualValueReport<bool, bool>(
                () => { bool fIsOn; _tmp.GetFanIsOn(out fIsOn); return fIsOn; },
                fIsOn => fIsOn,
                handler => _tmp.FanStateChanged += new XT.Instrument.gen.IVacuumTurboPumpEvents_OnFanStateModeChangedEventHandler(handler),
                handler => _tmp.FanStateChanged -= new XT.Instrument.gen.IVacuumTurboPumpEvents_OnFanStateModeChangedEventHandler(handler));
            _speedReady = new ActualValueReport<bool, bool>(
                () => { bool sReady; _tmp.GetSpeedReady(out sReady); return sReady; },
                sReady => sReady,
                handler => _tmp.SpeedReadyStateChanged += new XT.Instrument.gen.IVacuumTurboPumpEvents_OnSpeedReadySignalChangedEventHandler(handler),
                handler => _tmp.SpeedReadyStateChanged -= new XT.Instrument.gen.IVacuumTurboPumpEvents_OnSpeedReadySignalChangedEventHandler(handler));
        }

        public string Name { get { return ObjectName; } }

        public IActualValue<bool> IsOn { get { return _isOnStateReport; } }

        /// <summary>
        /// IsOn and State are separate report objects over the same raw state, differing only in
        /// their converter.
        /// </summary>
        public IActualValue<Vacuum.VacuumTurboPumpState> State
        {
            get { return _stateReport; }
        }

        public IActualValue<int> SpeedPercentage
        {
            get { return _speedPercentage; }
        }

        public IActualValue<bool> StandByMode
        {
            get { return _standByMode; }
        }

        public IActualValue<bool> FanIsOn
        {
            get { return _fanIsOn; }
        }

        public IActualValue<bool> SpeedReady
        {
            get { return _speedReady; }
        }

        /// <summary>
        /// Listed in Model's check list; any object of the object-model turbo pump type passes, and
        /// Model then creates one Tmp for it.
        /// </summary>
        public static bool CheckType(RendarioObjectmodelObject omObject)
        {
            return (omObject is XT.Instrument.gen.VacuumTurboPump);
        }
    }
}
