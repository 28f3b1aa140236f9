namespace Applications.EpuD.UserInterface.ViewModels
{
    using System;
    using System.Threading;
    using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

    /// <summary>
    ///     The automated acquisition screen: the acquisition settings and the stage tilt, which its views show.
    /// </summary>
    public sealed class AutomatedAcquisitionViewModel : ActiveAwareViewModelBase
    {
        public AutomatedAcquisitionViewModel(
            SynchronizationContext synchronizationContext,
            IAcquisitionInputViewModel acquisitionInputViewModel,
            ITiltInputViewModel tiltInputViewModel)
            : base(synchronizationContext)
        {
            AcquisitionInputViewModel = acquisitionInputViewModel ?? throw new ArgumentNullException(nameof(acquisitionInputViewModel));
            TiltInputViewModel = tiltInputViewModel ?? throw new ArgumentNullException(nameof(tiltInputViewModel));
        }

        public IAcquisitionInputViewModel AcquisitionInputViewModel { get; }

        public ITiltInputViewModel TiltInputViewModel { get; }
    }
}
