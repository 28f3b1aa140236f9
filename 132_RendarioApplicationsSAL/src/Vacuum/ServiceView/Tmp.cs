/*
 * Wraps an object-model VacuumTurboPump as IVacuumTmp and exposes six live values. The constructor
 * first builds the state translation table, then fetches the underlying pump once, then creates
 * one ActualValueReport per value. Each report pairs a Read method that queries the pump with a
 * converter and its add and remove handler callbacks. IsOn and State both read the pump state but
 * convert it differently, and the other four pass raw int or bool values through unchanged.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Exceptions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Vacuum;
using Common;
using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    internal partial class Tmp : ObjectModelObject, IVacuumTmp
    {
        private readonly xTInstrument.VacuumTurboPump tmp;
        private readonly ActualValueReport<bool, xTInstrument.VacuumTurboPumpState> isOnStateReport;
        private readonly ActualValueReport<Vacuum.VacuumTurboPumpState, xTInstrument.VacuumTurboPumpState> stateReport;
        private readonly ActualValueReport<int, int> speedPercentage;
        private readonly ActualValueReport<bool, bool> standByMode;
        private readonly ActualValueReport<bool, bool> fanIsOn;
        private readonly ActualValueReport<bool, bool> speedReady;

        public Tmp(RendarioObjectmodelObject omObject, string name) : base(omObject, name)
        {
            // Per-instance table from instrument turbo pump states to the public enum.
            // ConvertState falls back to Error for any state not listed here, so an instrument
            // state must be added here to show up as anything other than Error.
            turboPumpStateDictionary
 = new
System.Collections.Generic.Dictionary<xTInstrument.VacuumTurboPumpState, Vacuum.VacuumTurboPumpState>
{
{ xTInstrument.VacuumTurboPumpState.TurboPumpStateError,
Vacuum.VacuumTurboPumpState.Error },
{ xTInstrument.VacuumTurboPumpState.TurboPumpStateOff, Vacuum.VacuumTurboPumpState.Off },
{ xTInstrument.VacuumTurboPumpState.TurboPumpStateUndefined, Vacuum.VacuumTurboPumpState.Undefined },
{ xTInstrument.VacuumTurboPumpState.TurboPumpStateRunning, Vacuum.VacuumTurboPumpState.Running }
};

            tmp = GetOMObject<xTInstrument.VacuumTurboPump>();
            // IsOn is true only for TurboPumpStateRunning, so a pump that is Off, Error or
            // Undefined reads as not on.
            isOnStateReport = new ActualValueReport<bool, xTInstrument.VacuumTurboPumpState>(
                () => ReadIsOnState(),
                state => xTInstrument.VacuumTurboPumpState.TurboPumpStateRunning == state,
                AddIsOnHandler,
                RemoveIsOnHandler);
            // For example, TurboPumpStateRunning gives State Running and IsOn true,
            // TurboPumpStateOff gives Off and false, and an unlisted state gives Error and false.
            stateReport = new ActualValueReport<Vacuum.VacuumTurboPumpState, xTInstrument.VacuumTurboPumpState>(() => ReadState(), state => ConvertState(state), AddStateHandler, RemoveStateHandler);
            // These four reports use identity converters, so the pump's raw values reach callers
            // unchanged, and no range check is applied to the speed percentage.
            speedPercentage = new ActualValueReport<int, int>(() => ReadSpeedPercentage(), sPercentage => sPercentage, AddSpeedPercentageHandler, RemoveSpeedPercentageHandler);
            standByMode = new ActualValueReport<bool, bool>(() => ReadStandByMode(), sByMode => sByMode, AddStandByModeHandler, RemoveStandByModeHandler);
            fanIsOn = new ActualValueReport<bool, bool>(() => ReadFanIsOn(), fIsOn => fIsOn, AddFanIsOnHandler, RemoveFanIsOnHandler);
            speedReady = new ActualValueReport<bool, bool>(() => ReadSpeedReady(), fIsOn => fIsOn, AddSpeedReadyHandler, RemoveSpeedReadyHandler);
        }

        private readonly Dictionary<xTInstrument.VacuumTurboPumpState, Vacuum.VacuumTurboPumpState>
            turboPumpStateDictionary;

        public string Name => this.ObjectName;
        public IActualValue<bool> IsOn => isOnStateReport;
        public IActualValue<Vacuum.VacuumTurboPumpState> State => stateReport;
        public IActualValue<int> SpeedPercentage => speedPercentage;
        public IActualValue<bool> StandByMode => standByMode;
        public IActualValue<bool> FanIsOn => fanIsOn;
        public IActualValue<bool> SpeedReady => speedReady;

        public static bool CheckType(RendarioObjectmodelObject omObject)
        {
            return omObject is xTInstrument.VacuumTurboPump;
        }

        /// <summary>
        /// Does the same read as ReadState. Only the converter applied to the result differs
        /// between IsOn and State.
        /// </summary>
        private xTInstrument.VacuumTurboPumpState ReadIsOnState()
	{
		// Initialised to default because GetState takes it by ref.
		xTInstrument.VacuumTurboPumpState result = default;

		((xTInstrument.IVacuumTurboPump)tmp).GetState(ref result);
		return result;
	}

        private xTInstrument.VacuumTurboPumpState ReadState()
	{
		xTInstrument.VacuumTurboPumpState result = default;

		((xTInstrument.IVacuumTurboPump)tmp).GetState(ref result);
		return result;
	}

        private Vacuum.VacuumTurboPumpState ConvertState(xTInstrument.VacuumTurboPumpState state)
	{
		Vacuum.VacuumTurboPumpState result;

		// TryGetValue keeps unknown states from throwing KeyNotFoundException, and they show up as
		// Error instead.
		return turboPumpStateDictionary.TryGetValue(state, out result) ? result : Vacuum.VacuumTurboPumpState.Error;
	}

        private int ReadSpeedPercentage()
	{
		// Out parameters need no initial value, unlike the ref state reads.
		int result;

		((xTInstrument.IVacuumTurboPump)tmp).GetSpeedPercentage(out result);
		return result;
	}

        private bool ReadStandByMode()
	{
		bool result;

		((xTInstrument.IVacuumTurboPump)tmp).GetStandByMode(out result);
		return result;
	}

        private bool ReadFanIsOn()
	{
		bool result;

		((xTInstrument.IVacuumTurboPump)tmp).GetFanIsOn(out result);
		return result;
	}

        private bool ReadSpeedReady()
	{
		bool result;

		((xTInstrument.IVacuumTurboPump)tmp).GetSpeedReady(out result);
		return result;
	}
    }
}
