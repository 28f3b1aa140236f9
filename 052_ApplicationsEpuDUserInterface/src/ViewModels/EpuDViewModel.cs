namespace Applications.EpuD.UserInterface.ViewModels
{
    using System.Threading;
    using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

    /// <summary>
    ///     Provides functionality for observing property changes notified by a model and being notified about contained Property
    ///     Events.
    /// </summary>
    public class EpuDViewModel : ActiveAwareViewModelBase
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="EpuDViewModel" /> class.
        /// </summary>
        /// <param name="synchronizationContext">
        ///     The synchronization context from the main application thread that was used to construct
        ///     this viewmodel
        /// </param>
        public EpuDViewModel(SynchronizationContext synchronizationContext)
            : base(synchronizationContext)
        {
        }
    }
}
