using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.Interfaces;

namespace Core.Shared.DMPProxies.Entities
{
    /// <summary>
    /// Files can be read only as children of a dataset; neither listing everything nor fetching by
    /// id is allowed.
    /// </summary>
    public sealed class DMPFiles : DMPEntityBase<FileModel>, IDMPFiles
    {
        public DMPFiles(IDMPHttpClient dmpHttpClient, string endpointUrl) : base(dmpHttpClient, endpointUrl)
        {
        }

        protected override string FormatGetByParentUrl(string parentId)
        {
            return EndpointUrl + "?datasetId=" + parentId;
        }

        /// <summary>
        /// This operation is not supported, because parent is mandatory.
        /// Use <see cref="GetByParentAsync"/> instead
        /// </summary>
        public override Task<ICollection<FileModel>> GetAllAsync(string accessToken, TimeSpan timeout = default)
        {
            throw new NotSupportedException($"Use {nameof(this.GetByParentAsync)}() instead");
        }

        /// <summary>
        /// This operation is not supported, because parent is mandatory.
        /// Use <see cref="GetByParentAsync"/> instead
        /// </summary>
        public override Task<FileModel> GetAsync(string accessToken, string id, TimeSpan timeout = default)
        {
            throw new NotSupportedException($"Use {nameof(this.GetByParentAsync)}() instead");
        }
    }
}
