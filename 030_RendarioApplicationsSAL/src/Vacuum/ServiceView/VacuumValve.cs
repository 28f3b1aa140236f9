/*
 * Service view of a vacuum valve that reports its state as the public VacuumValveState. The gen
 * valve object is fetched once in the constructor. An ActualValueReport then reads the valve state
 * through GetState and translates it through a shared lookup table. It also attaches or detaches
 * handlers on the gen state event through the given delegates. The class and the public enum share
 * their names with gen types, so the gen ones are written fully qualified throughout.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    internal class VacuumValve : Infrastructure.ObjectModelObject, IVacuumValve
    {
        private readonly Rendario.XT.Instrument.gen.VacuumValve valve;
        private readonly ActualValueReport<VacuumValveState, Rendario.XT.Instrument.gen.VacuumValveState> stateReport;
        /// <summary>
        /// Static and read-only, so one table built at type initialisation is shared by every
        /// instance. It pairs each of the six listed gen valve states with its public counterpart
        /// of the same meaning.
        /// </summary>
        private static readonly Dictionary<Rendario.XT.Instrument.gen.VacuumValveState, VacuumValveState> StateDictionary
            = new Dictionary<Rendario.XT.Instrument.gen.VacuumValveState, VacuumValveState>
            {
                {Rendario.XT.Instrument.gen.VacuumValveState.vacuumvalveClosed, VacuumValveState.Closed},
                {Rendario.XT.Instrument.gen.VacuumValveState.vacuumvalveOpen, VacuumValveState.Open},
                {Rendario.XT.Instrument.gen.VacuumValveState.vacuumvalveUnknown, VacuumValveState.Unknown},
                {Rendario.XT.Instrument.gen.VacuumValveState.vacuumvalvePartiallyOpen, VacuumValveState.PartiallyOpen},
                {Rendario.XT.Instrument.gen.VacuumValveState.vacuumvalveInterlockedClosed, VacuumValveState.InterlockedClosed},
                {Rendario.XT.Instrument.gen.VacuumValveState.vacuumvalveInterlockedOpen, VacuumValveState.InterlockedOpen},
            };

        public VacuumValve(Rendario.XT.Common.gen.RendarioObjectmodelObject omObject, string name) : base(omObject, name)
        {
            // Fully qualified because this class is itself named VacuumValve.
            this.valve = base.GetOMObject<Rendario.XT.Instrument.gen.VacuumValve>();
            this.stateReport = new ActualValueReport<VacuumValveState, Rendario.XT.Instrument.gen.VacuumValveState>(
                () =>
                {
                    // GetState fills the state through a ref parameter, so the variable is first
                    // set to its default.
                    Rendario.XT.Instrument.gen.VacuumValveState state = default(Rendario.XT.Instrument.gen.VacuumValveState);
                    this.valve.GetState(ref state);
                    return state;
                },
                internalState =>
                {
                    // Translates through StateDictionary, e.g. gen vacuumvalvePartiallyOpen
                    // becomes PartiallyOpen and vacuumvalveInterlockedClosed becomes
                    // InterlockedClosed.
                    var state = VacuumValveState.Unknown;
                    VacuumValve.StateDictionary.TryGetValue(internalState, out state);
                    return state;
                },
                handler => this.valve.OnStateValueChanged += handler,
                handler => this.valve.OnStateValueChanged -= handler);
        }

        public IActualValue<VacuumValveState> State
        {
            get
            {
                return this.stateReport;
            }
        }

        /// <summary>
        /// Returns the name the base object was constructed with.
        /// </summary>
        public string Name
        {
            get
            {
                return ObjectName;
            }
        }

        /// <summary>
        /// Returns true only when the object is the gen VacuumValve type, which the constructor
        /// fetches through GetOMObject.
        /// </summary>
        public static bool CheckType(Rendario.XT.Common.gen.RendarioObjectmodelObject omObject)
        {
            return (omObject is Rendario.XT.Instrument.gen.VacuumValve);
        }
    }
}
