/*
 * Reports service versions as a name-to-version map, with an optional timeout.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    public interface IDMPVersion
    {
        Task<IReadOnlyDictionary<string, string>> GetVersionsAsync(TimeSpan timeout = default);
    }
}
