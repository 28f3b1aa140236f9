using Core.Shared.DMPProxies.DMPv1.Models;

namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    /// <summary>
    /// Read access to dataset thumbnails.
    /// </summary>
    public interface IDMPThumbnails : IDMPEntity<ThumbnailModel>
    {
    }
}
