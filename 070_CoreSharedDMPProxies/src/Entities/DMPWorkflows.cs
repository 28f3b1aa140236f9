/*
 * Online workflow accessor that reads workflows through the shared base class but points parent
 * queries at a query-string filter on experiment id. Listing all workflows throws, so workflows
 * are fetched by experiment or by id.
 */
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Core.Shared.DMPProxies.Entities
{
    public sealed class DMPWorkflows : DMPEntityBase<WorkflowModel>, IDMPWorkflows
    {
        public DMPWorkflows(IDMPHttpClient dmpHttpClient, string endpointUrl)
            : base(dmpHttpClient, endpointUrl)
        {
        }

        /// <summary>
        /// The parent id goes into the query string as is, without encoding; parentId "12" yields
        /// EndpointUrl + "?experimentId=12", so the parent of a workflow is treated as an
        /// experiment.
        /// </summary>
        protected override string FormatGetByParentUrl(string parentId)
        {
            return base.EndpointUrl + "?experimentId=" + parentId;
        }

        /// <summary>
        /// Throws NotSupportedException instead of calling the service, so callers must supply an
        /// experiment id through GetByParentAsync.
        /// </summary>
        public override Task<ICollection<WorkflowModel>> GetAllAsync(string accessToken, TimeSpan timeout = default)
        {
            throw new NotSupportedException("Use GetByParentAsync() instead");
        }
    }
}
