/*
 * Samples proxy that keeps the base list-all and get-by-id requests and refuses lookup by parent,
 * since samples are treated as having none.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.Interfaces;

namespace Core.Shared.DMPProxies.Entities
{
    public sealed class DMPSamples : DMPEntityBase<SampleModel>, IDMPSamples
    {
        public DMPSamples(IDMPHttpClient dmpHttpClient, string endpointUrl) : base(dmpHttpClient, endpointUrl)
        {
        }

        /// <summary>
        /// This operation is not supported, because sample has no parent.
        /// </summary>
        public override Task<ICollection<SampleModel>> GetByParentAsync(string accessToken, string parentId, TimeSpan timeout = default)
        {
            // Raised directly by the call, not through the returned task; no HTTP request is made.
            throw new NotSupportedException("A sample does not have a parent.");
        }
    }
}
