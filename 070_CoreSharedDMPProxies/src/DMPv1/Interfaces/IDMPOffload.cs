using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    /// <summary>
    /// Offload service contract: register files, and start and stop jobs.
    /// </summary>
    public interface IDMPOffload 
    {
        Task<IReadOnlyDictionary<string, string>> GetVersionsAsync(TimeSpan timeout = default);

        /// <param name="jobId">DMP Job Identifier</param>
        /// <param name="relativePath">File path relative to offload service</param>
        /// <param name="accessToken">DMP Token</param>
        /// <param name="timeout">Default timeout</param>
        /// <returns>Registered file identifier</returns>
        Task<int> RegisterFileAsync(string jobId, string relativePath, string accessToken, TimeSpan timeout = default);

        /// <param name="dataSetId">DMP Dataset Identifier</param>
        /// <param name="processors">Processor names list</param>
        /// <param name="accessToken">DMP Token</param>
        /// <param name="timeout">Default timeout</param>
        Task<string> StartJobAsync(int dataSetId, string[] processors, string accessToken, TimeSpan timeout = default);

        /// <param name="jobId">Job Identifier</param>
        Task StopJobAsync(string jobId, string accessToken, TimeSpan timeout = default);
    }
}
