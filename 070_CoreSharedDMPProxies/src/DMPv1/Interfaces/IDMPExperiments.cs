using Core.Shared.DMPProxies.DMPv1.Models;

namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    /// <summary>
    /// Read access to experiments under a project.
    /// </summary>
    public interface IDMPExperiments : IDMPEntity<ExperimentModel>
    {
    }
}
