using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Models;

namespace Core.Shared.DMPProxies.DMPv2.Interfaces
{
    public interface IDMPThumbnails
    {
        /// <summary>The thumbnail of an entity, rendered from its files of the accepted media types; null when it has none.</summary>
        Task<ThumbnailModel> GetThumbnailAsync(string id, int width, int height, string accessToken, string sourceMediaType,
                                               string targetMediaType, string[] includePropertyFilters, string[] excludeFileFilters,
                                               int depth);
    }
}
