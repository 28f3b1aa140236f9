/*
 * Counts active loaders and exposes State as true while at least one is active. Each change raises
 * State and defers the idle check, which is posted to the synchronization context and raises Idle
 * only if the count is zero by then.
 */
using System;
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels
{
    public class LoadingViewModel : ViewModelBase
    {
        private DeferredAction IdleDeferred { get; }

        private int NrOfLoaders
        {
            get;
            set;
        }

        public event Action? Idle;

        public LoadingViewModel(SynchronizationContext synchronizationContext) : base(synchronizationContext)
        {
            // The 200 ms delay lets a remove followed quickly by an add pass without raising Idle.
            IdleDeferred = new DeferredAction(() => Post(() => { if (NrOfLoaders == 0) Idle?.Invoke(); }, false), TimeSpan.FromMilliseconds(200));
        }

        public bool State => NrOfLoaders > 0;

        public void AddLoader()
        {
            NrOfLoaders++;
            IdleDeferred.Defer();
            RaisePropertyChanged(nameof(State));
        }

        public void RemoveLoader()
        {
            NrOfLoaders--;
            IdleDeferred.Defer();
            RaisePropertyChanged(nameof(State));
        }
    }
}
