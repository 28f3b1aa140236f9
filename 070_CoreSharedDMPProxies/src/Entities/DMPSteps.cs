using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.Interfaces;

namespace Core.Shared.DMPProxies.Entities
{
    /// <summary>
    /// step within a workflow, each step references its workflow's id as its parent id
    /// </summary>
    public sealed class DMPSteps : DMPEntityBase<StepModel>, IDMPSteps
    {
        /// <summary>
        /// Steps can be listed only per workflow.
        /// </summary>
        public DMPSteps(IDMPHttpClient dmpHttpClient, string endpointUrl) : base(dmpHttpClient, endpointUrl)
        {
        }

        protected override string FormatGetByParentUrl(string parentId)
        {
            // Steps are filtered by their workflow id.
            return EndpointUrl + "?workflowId=" + parentId;
        }

        /// <summary>
        /// This operation is not supported, because parent is mandatory.
        /// Use <see cref="GetByParentAsync"/> instead
        /// </summary>
        public override Task<ICollection<StepModel>> GetAllAsync(string accessToken, TimeSpan timeout = default)
        {
            throw new NotSupportedException($"Use {nameof(this.GetByParentAsync)}() instead");
        }
    }
}
