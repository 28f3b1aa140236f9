using Core.Shared.DMPProxies.DMPv2.Models.Activities;

namespace Core.Shared.DMPProxies.DMPv2.Interfaces
{
    /// <summary>
    /// A DMP V2 activity: a workflow, a workstep or a dataset, told apart by its parent.
    /// </summary>
    public interface IDMPActivity : IDMPFolder
    {
        ActivityType Type { get; }
        /// <summary>The name of a <see cref="DMPActivityStatus"/> member.</summary>
        string Status { get; }
    }
}
