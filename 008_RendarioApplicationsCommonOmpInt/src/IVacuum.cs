using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The vacuum system of the microscope and its column valves.
    /// </summary>
    public interface IVacuum
    {
        event Action<ValveState> ValveStateChanged;
        VacuumStatus Status { get; }
        ValveState ColumnValvesState { get; }
        void OpenColumnValves();
        void CloseColumnValves();
        bool IsColumnBufferCycleSupported { get; }
    }
}
