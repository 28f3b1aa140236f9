/*
 * Offline property sink: reports the offline version marker and accepts property batches without
 * storing or checking them. Because it keeps no state, properties sent here cannot be read back
 * through any shown code.
 */
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Core.Shared.DMPProxies.DMPv1.Offline
{
    public sealed class OfflineDMPProperties : IDMPProperties
    {
        public Task<IReadOnlyDictionary<string, string>> GetVersionsAsync(TimeSpan timeout = default)
        {
            Dictionary<string, string> versions = new Dictionary<string, string>
            {
                { Constants.DMPEntityService, Utilities.Constants.Offline }
            };

            return Task.FromResult((IReadOnlyDictionary<string, string>)versions);
        }

        /// <summary>
        /// Completes at once and discards the batch; the properties, token and timeout are not
        /// read, so a null batch also succeeds.
        /// </summary>
        public Task SendPropertiesAsync(PropertiesModel properties, string accessToken, TimeSpan timeout = default)
        {
            return Task.CompletedTask;
        }


    }
}
