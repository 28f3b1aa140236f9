/*
 * A concrete active-aware view model with no members of its own; its whole behaviour comes from
 * ActiveAwareViewModelBase, which receives the supplied synchronization context.
 */
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using DispatcherSynchronizationContext = System.Windows.Threading.DispatcherSynchronizationContext;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels
{
    public class GeneralTemViewModel : ActiveAwareViewModelBase
    {
        public GeneralTemViewModel(SynchronizationContext synchronizationContext) : base(synchronizationContext) { }
    }
}
