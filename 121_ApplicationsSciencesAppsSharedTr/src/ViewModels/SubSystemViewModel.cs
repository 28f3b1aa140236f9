/*
 * Presents one subsystem with its components, a merged message list and a switch for showing those
 * messages. The constructor builds a ComponentViewModel for every model component, and each of
 * those builds its own sub-components, giving a tree three levels deep from the subsystem down.
 * Refresh, inherited from the generic base, routes messages through the override here. The toggle
 * command keeps ShowMessages off while there is nothing to show.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic;
using Applications.SciencesAppsShared.Infrastructure.Common.Extensions;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.ViewModels
{
    public sealed class SubSystemViewModel : NodeViewModel<TrafficLightSubSystem>
    {
        public string SystemName => Model.SystemName;

        public ObservableCollection<ComponentViewModel> ComponentsCollection { get; } = new ObservableCollection<ComponentViewModel>();

        public override IList<NodeViewModel> SubComponentsViewModelCollection => ComponentsCollection.Cast<NodeViewModel>().ToList();

        public bool ShowMessages
        {
            get { return GetProperty<bool>(); }
            private set { SetProperty(value); }
        }

        public IRelayCommand ShowMessagesCommand { get; }

        public SubSystemViewModel(SynchronizationContext synchronizationContext, TrafficLightSubSystem model)
            : base(synchronizationContext, model)
        {
            UpdateComponents(model.Components);

            ShowMessagesCommand = CreateCommand(ToggleShowMessages);

            OnDispose(() => ComponentsCollection.Reset());
        }

        protected override void RefreshMessages(string[] messages)
        {
            // Joins the subsystem's own messages with those of its components of interest and
            // drops duplicates; for example, a and b plus b and c give the three messages a, b and
            // c.
            var distinctMessagesWithComponentsOfInterests = messages.Concat(Model.GetComponentsOfInterestMessages()).Distinct().ToArray();
            if (!Messages.ContentIsSameAs(distinctMessagesWithComponentsOfInterests))
            {
                Messages = distinctMessagesWithComponentsOfInterests;
            }

            // Once the list is empty the show flag is forced off, so it cannot stay on with
            // nothing to show.
            if (!HasMessages)
            {
                ShowMessages = false;
            }
        }

        public void UpdateComponents(IEnumerable<TrafficLightComponent> components)
        {
            ComponentsCollection.Reset();

            foreach (var component in components)
            {
                var componentViewModel = new ComponentViewModel(SynchronizationContext, component);
                componentViewModel.Refresh();

                ComponentsCollection.Add(componentViewModel);
            }
        }

        public override void InvalidateNeedsRecovery()
        {
            // Recovery is re-evaluated bottom-up: each component first updates its sub-components
            // and then itself, and the subsystem comes last.
            foreach (var componentViewModel in ComponentsCollection)
            {
                componentViewModel.InvalidateNeedsRecovery();
            }

            base.InvalidateNeedsRecovery();
        }

        private void ToggleShowMessages()
        {
            if (!HasMessages)
            {
                ShowMessages = false;
                return;
            }

            ShowMessages = !ShowMessages;
        }
    }
}
