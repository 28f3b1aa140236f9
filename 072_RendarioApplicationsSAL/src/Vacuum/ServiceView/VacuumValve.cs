/*
 * Wraps one vacuum valve from the scheme as a service view element with a single live state. The
 * report reads the raw valve state and translates it into the session valve enumeration through a
 * static table. It attaches and detaches handlers on the valve's StateChanged event. Model creates
 * this class by reflection when CheckType matches.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    internal class VacuumValve : ObjectModelObject, IVacuumValve, IServiceViewElement
    {
        // State of the OM event must be converted to the state of the Session object model interface.
        private static readonly Dictionary<XT.Instrument.gen.VacuumValveState, Vacuum.VacuumValveState>
            StateDictionary = new Dictionary<XT.Instrument.gen.VacuumValveState, Vacuum.VacuumValveState>
            {
                {XT.Instrument.gen.VacuumValveState.VacuumValveStateClose, Vacuum.VacuumValveState.StateClose},
                {XT.Instrument.gen.VacuumValveState.VacuumValveStateOpen, Vacuum.VacuumValveState.StateOpen},
                {XT.Instrument.gen.VacuumValveState.VacuumValveStateMoving, Vacuum.VacuumValveState.StateMoving},
                {XT.Instrument.gen.VacuumValveState.VacuumValveStateMovingBlockedByInterLock, Vacuum.VacuumValveState.StateMovingBlockedByInterLock},
                {XT.Instrument.gen.VacuumValveState.VacuumValveStateUnknown, Vacuum.VacuumValveState.StateUnknown},
                {XT.Instrument.gen.VacuumValveState.VacuumValveStateFailure, Vacuum.VacuumValveState.StateFailure}
            };

        private readonly XT.Instrument.gen.VacuumValve _valve;
        private readonly ActualValueReport<Vacuum.VacuumValveState, XT.Instrument.gen.VacuumValveState> _stateReport;

        public VacuumValve(RendarioObjectmodelObject omObject, string name) : base(omObject, name)
        {
            // Fetched once and shared by the reader and both handler delegates.
            _valve = GetOMObject<XT.Instrument.gen.VacuumValve>();
            
            // Example: a raw open state becomes StateOpen, and a raw MovingBlockedByInterLock
            // state becomes StateMovingBlockedByInterLock.
            _stateReport = new ActualValueReport<Vacuum.VacuumValveState, XT.Instrument.gen.VacuumValveState>(
                () =>
                {
                    XT.Instrument.gen.VacuumValveState ccState = default(XT.Instrument.gen.VacuumValveState);
                    _valve.GetState(out ccState);
                    return ccState;
                }, 
                internalState =>
                {
                    Vacuum.VacuumValveState state = Vacuum.VacuumValveState.Undefined;
                    StateDictionary.TryGetValue(internalState, out state);
                    return state;
                },
                handler => _valve.StateChanged += new XT.Instrument.gen.IVacuumValveEvents_OnStateChangedEventHandler(handler),
                handler => _valve.StateChanged -= new XT.Instrument.gen.IVacuumValveEvents_OnStateChangedEventHandler(handler));
        }
        
        /// <summary>
        /// The same report object is returned on each access.
        /// </summary>
        public IActualValue<Vacuum.VacuumValveState> State { get { return _stateReport; } }

        public string Name { get { return ObjectName; } }

        /// <summary>
        /// Any object of the object-model valve type passes and gets one VacuumValve in the service
        /// view.
        /// </summary>
        public static bool CheckType(RendarioObjectmodelObject omObject)
        {
            return (omObject is XT.Instrument.gen.VacuumValve);
        }
    }
}
