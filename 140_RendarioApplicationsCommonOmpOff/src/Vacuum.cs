using System;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Simulated vacuum: the status and the column valves start as the offline configuration
    /// says, and the valves open and close at once.
    /// </summary>
    internal class Vacuum : OmpBaseOffline, IVacuum
    {
        public event Action<ValveState> ValveStateChanged = delegate { };

        public VacuumStatus Status => OfflineConfiguration.InitialOfflineInstrumentVacuumStatus;

        public ValveState ColumnValvesState { get; private set; } = OfflineConfiguration.InitialOfflineInstrumentValveState;

        public void OpenColumnValves() => SetColumnValvesState(ValveState.Opened);

        public void CloseColumnValves() => SetColumnValvesState(ValveState.Closed);

        // The offline instrument has no column buffer to cycle.
        public bool IsColumnBufferCycleSupported => false;

        private void SetColumnValvesState(ValveState state)
        {
            Log.Developer1.Information($"Column valves {state}.");
            ColumnValvesState = state;
            ValveStateChanged(state);
        }
    }
}
