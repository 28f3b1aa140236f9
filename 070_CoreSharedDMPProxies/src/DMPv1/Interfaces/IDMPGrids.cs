using Core.Shared.DMPProxies.DMPv1.Models;

namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    /// <summary>
    /// Read access to grids under a sample.
    /// </summary>
    public interface IDMPGrids : IDMPEntity<GridModel>
    {
    }
}
