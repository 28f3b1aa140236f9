/*
 * Declares the process operations. Lookups return ProcessModel arrays, and the actions report
 * success or failure as a Result.
 */
using System.Diagnostics;
using JalsaFen.Core.Utilities.Tasks;

namespace JalsaFen.Core.Utilities.Interfaces
{
    /// <summary>
    /// Finds, starts, kills and activates processes.
    /// </summary>
    public interface IProcessHelper
    {
        ProcessModel GetCurrentProcess();

        ProcessModel[] GetProcesses();

        ProcessModel[] GetProcessesByName(string processName);

        /// <summary>
        /// The started process comes back inside a Result, wrapped in a disposable holder.
        /// </summary>
        Result<IDisposable<IProcess>> StartProcess(ProcessStartInfo startInfo, bool enableEvents = false);

        Result KillProcess(string processName);

        Result ActivateProcess(int processId);
    }
}
