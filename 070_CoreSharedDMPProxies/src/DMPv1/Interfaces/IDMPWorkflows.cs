using Core.Shared.DMPProxies.DMPv1.Models;

namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    /// <summary>
    /// Read access to workflows under an experiment.
    /// </summary>
    public interface IDMPWorkflows : IDMPEntity<WorkflowModel>
    {
    }
}
