using Core.Shared.DMPProxies.DMPv1.Models;

namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    /// <summary>
    /// Read access to top-level projects.
    /// </summary>
    public interface IDMPProjects : IDMPEntity<ProjectModel>
    {
    }
}
