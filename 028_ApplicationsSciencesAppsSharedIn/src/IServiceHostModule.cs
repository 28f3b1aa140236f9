/*
 * Declares control of a service process: starting it with a client id, working directory, file
 * name and extra command-line arguments, stopping it, asking whether it runs, and an event for the
 * process's exit.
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
    /// <summary>The contract of <see cref="ServiceHostModule"/>, as its callers use it.</summary>
    public interface IServiceHostModule
    {
        event EventHandler ProcessOnExit;
        bool IsServiceRunning { get; }
        void StartService(string clientId, string workingDirectory, string fileName, IEnumerable<string> additionalCommandLineArguments);
        void StopService();
    }
}
