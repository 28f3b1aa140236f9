/*
 * A view model holds an on/off rating filter and a minimum rating for the UI to bind to, and it
 * resets both whenever the session setup model raises NewSessionCreated. The constructor hands the
 * subscribe and unsubscribe methods to the base class's DisposableAction as a pair.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.Tomography.UserInterfaceWpf.Models.SessionSetup;

namespace Applications.Tomography.UserInterfaceWpf.ViewModels.Shared
{
    public class TileSetRatingFilterViewModel : ViewModelBase, ITileSetRatingFilterViewModel, INotifyPropertyChanged
    {
        private readonly ISessionSetupModel _sessionSetupModel;
        public TileSetRatingFilterViewModel(SynchronizationContext synchronizationContext, [NotNull] ISessionSetupModel sessionSetupModel) : base(synchronizationContext)
        {
            _sessionSetupModel = sessionSetupModel ?? throw new ArgumentNullException(nameof(sessionSetupModel));

            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
        }

        public bool UseRatingFilter
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public int MinRatingToDisplay
        {
            get
            {
                // The factory supplies 1 as the value before any write, which is the bottom of the
                // range the setter allows.
                return GetProperty(() =>
                {
                    const int minValue = 1;

                    return minValue;
                });
            }
            set
            {
                // Writes are dropped while filtering is off, so the stored minimum keeps its
                // earlier value.
                if (UseRatingFilter == false)
                {
                    return;
                }
                const int minValue = 1;
                const int maxValue = 5;
                // Clamps to 1 through 5, so 0 becomes 1, 7 becomes 5 and 3 stays 3.
                value = value < minValue ? minValue : (value > maxValue ? maxValue : value);
                SetProperty(value);
            }
        }

        private void OnNewSessionCreated()
        {
            // A new session returns the minimum rating to its starting value and turns filtering
            // off.
            ResetProperty(nameof(MinRatingToDisplay));
            UseRatingFilter = false;
        }

        private void SubscribeToEvents()
        {
            _sessionSetupModel.NewSessionCreated += OnNewSessionCreated;
        }

        private void UnsubscribeFromEvents()
        {
            if (_sessionSetupModel != null)
            {
                _sessionSetupModel.NewSessionCreated -= OnNewSessionCreated;
            }
        }
    }
}
