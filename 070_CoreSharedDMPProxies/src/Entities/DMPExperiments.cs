/*
 * Experiments proxy that lists experiments only per project, by sending the parent id as the
 * projectId query parameter, and refuses to list all experiments.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.Interfaces;

namespace Core.Shared.DMPProxies.Entities
{
    public sealed class DMPExperiments : DMPEntityBase<ExperimentModel>, IDMPExperiments
    {
        public DMPExperiments(IDMPHttpClient dmpHttpClient, string endpointUrl) : base(dmpHttpClient, endpointUrl)
        {
        }

        protected override string FormatGetByParentUrl(string parentId)
        {
            // With parentId 3 the request goes to EndpointUrl?projectId=3.
            return EndpointUrl + "?projectId=" + parentId;
        }

        /// <summary>
        /// This operation is not supported, because parent is mandatory.
        /// Use <see cref="GetByParentAsync"/> instead
        /// </summary>
        public override Task<ICollection<ExperimentModel>> GetAllAsync(string accessToken, TimeSpan timeout = default)
        {
            // The method is not async, so this is thrown at the call itself, before any request,
            // not through a faulted task.
            throw new NotSupportedException($"Use {nameof(this.GetByParentAsync)}() instead");
        }
    }
}
