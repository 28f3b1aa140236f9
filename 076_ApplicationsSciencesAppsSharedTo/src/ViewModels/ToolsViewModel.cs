/*
 * An empty view model for the tools area that only passes the synchronization context to its base
 * class.
 */
namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;

using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

public class ToolsViewModel : ActiveAwareViewModelBase
{
    public ToolsViewModel(SynchronizationContext synchronizationContext)
        : base(synchronizationContext)
    {
    }
}
