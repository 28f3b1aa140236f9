/*
 * Base view model for the nodes of the traffic light tree, holding the identity, name, state,
 * estimated duration and recovery flag that the views bind to. Property values are stored through
 * GetProperty and SetProperty of ViewModelBase. Subclasses replace
 * SubComponentsViewModelCollection to expose their children and override InvalidateNeedsRecovery
 * to cascade it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Extensions;

namespace Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.ViewModels
{
    public class NodeViewModel : ViewModelBase
    {
        #region Properties

        public string ProviderId { get; }

        public string Name
        {
            get { return GetProperty<string>(); }
            protected set { SetProperty(value); }
        }

        public TrafficLightState State
        {
            // White is the fallback passed to GetProperty; the constructor overwrites it with the
            // given state.
            get { return GetProperty(() => TrafficLightState.White); }
            protected set { SetProperty(value); }
        }

        public TimeSpan EstimatedDuration
        {
            get { return GetProperty(() => TimeSpan.Zero); }
            protected set { SetProperty(value); }
        }

        public bool NeedsRecovery
        {
            get { return GetProperty<bool>(); }
            // ShowInAlignmentsSummary is computed from NeedsRecovery, so the callback also raises
            // a change notification for it.
            protected set { SetProperty(value, _ => RaisePropertyChanged(nameof(ShowInAlignmentsSummary))); }
        }

        /// <summary>
        /// This is true only for nodes whose ProviderId is exactly "ToolReadiness" while recovery
        /// is needed.
        /// </summary>
        public bool ShowInAlignmentsSummary => ProviderId == "ToolReadiness" && NeedsRecovery;

        public virtual IList<NodeViewModel> SubComponentsViewModelCollection { get; }

        #endregion

        public NodeViewModel(SynchronizationContext synchronizationContext, string providerId, string name, TrafficLightState state)
            : base(synchronizationContext)
        {
            ProviderId = providerId;

            Name = name;
            State = state;
        }

        public virtual void InvalidateNeedsRecovery()
        {
            NeedsRecovery = State.NeedsRecovery();
        }

        public override string ToString()
        {
            return $"{ProviderId}, {Name}, {State}";
        }
    }
}
