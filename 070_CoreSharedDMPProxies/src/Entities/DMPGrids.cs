using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.Interfaces;

namespace Core.Shared.DMPProxies.Entities
{
    /// <summary>
    /// grid within a sample, each grid references its sample's id as its parent id
    /// </summary>
    public sealed class DMPGrids : DMPEntityBase<GridModel>, IDMPGrids
    {
        public DMPGrids(IDMPHttpClient dmpHttpClient, string endpointUrl) : base(dmpHttpClient, endpointUrl)
        {
        }

        protected override string FormatGetByParentUrl(string parentId)
        {
            // Grids are filtered by their sample id.
            return EndpointUrl + "?sampleId=" + parentId;
        }
    }
}
