/*
 * Stands in for the offload service without any network calls. Starting a job returns a new GUID
 * string, registering a file returns a random id from 0 to 99, stopping a job completes at once,
 * and the version lookup reports unknown. All inputs are ignored, so file ids can repeat.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.Utilities;

namespace Core.Shared.DMPProxies.Simulation
{
    public sealed class SimulatedDMPOffload : IDMPOffload
    {
        /// <inheritdoc />
        public Task<IReadOnlyDictionary<string, string>> GetVersionsAsync(TimeSpan timeout = default) => Task.FromResult<IReadOnlyDictionary<string, string>>(new Dictionary<string, string> { { Constants.DMPImportService, Utilities.Constants.Unknown } });

        public Task<int> RegisterFileAsync(string jobId, string relativePath, string token, TimeSpan timeout = default) => Task.Run(() => new Random().Next(100));
        public Task<string> StartJobAsync(int dataSetId, string[] processors, string token, TimeSpan timeout = default) => Task.Run(()=>  Guid.NewGuid().ToString());
        public Task StopJobAsync(string jobId, string token, TimeSpan timeout = default) => Task.CompletedTask;
    }
}
