/*
 * Projects proxy: projects are top-level, so listing all of them and fetching one by id come
 * unchanged from the base class, while listing by parent is refused.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.Interfaces;

namespace Core.Shared.DMPProxies.Entities
{
    /// <summary>
    /// top-level project
    /// </summary>
    public sealed class DMPProjects : DMPEntityBase<ProjectModel>, IDMPProjects 
    {
        public DMPProjects(IDMPHttpClient dmpHttpClient, string endpointUrl) : base(dmpHttpClient, endpointUrl)
        {
        }

        /// <summary>
        /// This operation is not supported, because project has no parent.
        /// </summary>
        public override Task<ICollection<ProjectModel>> GetByParentAsync(string accessToken, string parentId, TimeSpan timeout = default)
        {
            // The method is not async, so the exception is raised at the call itself and no
            // request is sent.
            throw new NotSupportedException("A project does not have a parent.");
        }
    }
}
