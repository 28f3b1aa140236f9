/*
 * Wraps an object-model VacuumValve as IVacuumValve and exposes its name and a state report. The
 * constructor fetches the underlying valve once. It builds the report from ReadState, a converter
 * that looks each state up in the static StateDictionary, and the state handler callbacks.
 */
using Rendario.Applications.SAL.Exceptions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Vacuum;
using Common;
using xTInstrument;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    internal partial class VacuumValve : ObjectModelObject, IVacuumValve
    {
        private readonly xTInstrument.VacuumValve valve;
        private readonly ActualValueReport<Vacuum.VacuumValveState, xTInstrument.VacuumValveState> stateReport;

        public VacuumValve(RendarioObjectmodelObject omObject, string name) : base(omObject, name)
        {
            valve = GetOMObject<xTInstrument.VacuumValve>();
            // Unlike the on/off device wrapper, an instrument state missing from the table is
            // reported as Undefined rather than Error.
            stateReport = new ActualValueReport<Vacuum.VacuumValveState, xTInstrument.VacuumValveState>(
                () => ReadState(),
                internalState => StateDictionary.TryGetValue(internalState, out var res) ? res : Vacuum.VacuumValveState.Undefined,
                AddStateHandler,
                RemoveStateHandler);
        }


        public IActualValue<Vacuum.VacuumValveState> State => stateReport;
        public string Name => this.ObjectName;

        public static bool CheckType(RendarioObjectmodelObject omObject)
        {
            return omObject is xTInstrument.VacuumValve;
        }

        /// <summary>
        /// Static table filled by its initializer before any instance is constructed, so it is
        /// ready even though it is declared after the constructor. Each of the six instrument
        /// states, including the busy opening and closing transitions, maps to the public state of
        /// the same name.
        /// </summary>
        private static readonly Dictionary<xTInstrument.VacuumValveState, Vacuum.VacuumValveState> StateDictionary
            = new Dictionary<xTInstrument.VacuumValveState, Vacuum.VacuumValveState>
	        {
                { xTInstrument.VacuumValveState.VacuumValveStateUndefined, Vacuum.VacuumValveState.Undefined },
                { xTInstrument.VacuumValveState.VacuumValveStateOpen, Vacuum.VacuumValveState.Open },
                { xTInstrument.VacuumValveState.VacuumValveStateBusyClosing, Vacuum.VacuumValveState.BusyClosing },
                { xTInstrument.VacuumValveState.VacuumValveStateBusyOpening, Vacuum.VacuumValveState.BusyOpening },
                { xTInstrument.VacuumValveState.VacuumValveStateClosed, Vacuum.VacuumValveState.Closed },
                { xTInstrument.VacuumValveState.VacuumValveStateError, Vacuum.VacuumValveState.Error }
            };

        private xTInstrument.VacuumValveState ReadState()
	{
		// Set to default because GetState takes it by ref.
		xTInstrument.VacuumValveState result = default;

		((xTInstrument.IVacuumValve)valve).GetState(ref result);
		return result;
	}
    }
}
