using System;

namespace Rendario.AutoStar.Tasks.EnergyFilter
{
    /// <summary>
    /// Event data of the ResultsAvailable event: raised for the results that the task has made available.
    /// </summary>
    public class ResultsAvailableEventArgs : EventArgs
    {
    }
}
