using Core.Shared.DMPProxies.DMPv1.Models;

namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    /// <summary>
    /// Read access to files under a dataset.
    /// </summary>
    public interface IDMPFiles : IDMPEntity<FileModel>
    {
    }
}
