using Core.Shared.DMPProxies.DMPv1.Models;

namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    /// <summary>
    /// Read access to steps under a workflow.
    /// </summary>
    public interface IDMPSteps : IDMPEntity<StepModel>
    {
    }
}
