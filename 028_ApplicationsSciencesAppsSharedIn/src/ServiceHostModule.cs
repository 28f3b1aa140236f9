/*
 * Runs one external service-host process at a time and tracks it in Process. StartService builds
 * the argument line with the client id first, asks the process helper to kill processes named
 * after the file, starts the new process and listens for its exit. StopService detaches that
 * listener before killing, so a deliberate stop raises no ProcessOnExit. An unexpected exit of the
 * tracked process disposes it, clears Process and raises ProcessOnExit. IsServiceRunning simply
 * reports whether Process is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Rendario.Applications.Common.Logging;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>
    /// Provides methods to start an another process with the essential command line arguments
    /// </summary>
    public sealed class ServiceHostModule : IServiceHostModule
    {
        private static readonly ILogMessage _log =
            new LogMessage("SciencesAppsShared", typeof(ServiceHostModule));

        private readonly IProcessHelper _processHelper;
        private IDisposable<IProcess> Process { get; set; }

        public event EventHandler ProcessOnExit;

        public ServiceHostModule(IProcessHelper processHelper)
        {
            _processHelper = processHelper;
        }

        /// <summary>
        /// Is the service currently running.
        /// </summary>
        public bool IsServiceRunning => Process != null;

        /// <summary>
        /// Starts a new process with the given arguments
        /// </summary>
        /// <param name="clientId">The client ID</param>
        /// <param name="workingDirectory">the working directory</param>
        /// <param name="fileName">the actual process file name</param>
        /// <param name="additionalCommandLineArguments">the optional additional command line arguments</param>
        public void StartService(string clientId, string workingDirectory, string fileName, IEnumerable<string> additionalCommandLineArguments)
        {
            // we need to pass the tcp service name to the service host process
            string channelItem = "ClientId=" + clientId;
            // The client id item always comes first, followed by any extra arguments delimited by
            // a space. For client id "A" with extras "-x" and "-y" the line is "ClientId=A -x -y";
            // a null list gives just "ClientId=A".
            string arguments =
                additionalCommandLineArguments == null
                    ? channelItem
                    : additionalCommandLineArguments.Prepend(channelItem).ToDelimitedString(" ");

            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                WorkingDirectory = workingDirectory,
                FileName = fileName, 
                Arguments = arguments
            };

            // Stop a process if running
            StopWhenRunning(fileName.Replace(".exe", String.Empty, StringComparison.OrdinalIgnoreCase));

            try
            {
                // Clearing Process first means IsServiceRunning reports false if the start fails.
                Process = null;
                var processResult = _processHelper.StartProcess(startInfo, true);

                if (!processResult.Succeeded)
                {
                    throw new InvalidOperationException($"Can not start Process: {startInfo.FileName}");
                }

                Process = processResult.Value;
                _log.Developer1.Information($"The Service: {fileName} in {workingDirectory} with Arguments({startInfo.Arguments}) is started.");
                // ProcessOnExited compares the exiting process with Process.Object, so Process is
                // assigned before the handler is attached.
                Process.Object.Exited += ProcessOnExited;
            }
            catch (Exception e)
            {
                // Every failure inside the try, including the InvalidOperationException for an
                // unsuccessful start, is logged and not rethrown. A failure in StopWhenRunning,
                // called before the try, does reach the caller.
                _log.Developer1.Error("Starting the process " + fileName + " in " + workingDirectory + " failed(" + e.Message + ").");
            }
        }

        /// <summary>
        /// Stops the service.
        /// </summary>
        /// <exception cref="InvalidOperationException">Process can not be stopped.</exception>
        public void StopService()
        {
            if (Process == null)
            {
                return;
            }

            try
            {
                // Detaching first keeps the exit caused by Kill away from ProcessOnExited, so
                // ProcessOnExit is not raised for a deliberate stop.
                Process.Object.Exited -= ProcessOnExited;
                Process.Object.Kill();
                Process.Dispose();
                Process = null;
            }
            catch (Exception e)
            {
                _log.Developer1.Error("Stopping the process failed(" + e.Message + ").");
                // A failure to kill or dispose leaves Process set, so IsServiceRunning still
                // reports true when this is thrown.
                throw new InvalidOperationException("Can not stop the running Process");
            }
        }

        /// <summary>
        /// StartService passes the file name with every ".exe" removed, ignoring case, so
        /// "Host.EXE" becomes "Host". An unsuccessful kill result throws.
        /// </summary>
        internal void StopWhenRunning(string processName)
        {
            var processKillResult = _processHelper.KillProcess(processName);

            if (!processKillResult.Succeeded)
            {
                throw new InvalidOperationException("Can not kill the running Processes");
            }
        }

        private void ProcessOnExited(IProcess process)
        {
            _log.Developer1.Error("Process " + process.Info.ProcessName + " exited.");
            process.Exited -= ProcessOnExited;
            // The handler is detached from every process that exits, but only the one still held
            // in Process is disposed and reported; an exit from a process already stopped or
            // replaced is only logged.
            if (Process == null || !ReferenceEquals(Process.Object, process))
            {
                return;
            }

            Process.Dispose();
            Process = null;
            ProcessOnExit?.Invoke(this, EventArgs.Empty);
        }
    }
}
