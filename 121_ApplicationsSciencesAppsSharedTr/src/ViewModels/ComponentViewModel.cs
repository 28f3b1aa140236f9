/*
 * Presents one traffic light component together with view models for its sub-components. The
 * constructor builds one SubComponentViewModel per model sub-component, and UpdateSubComponents
 * rebuilds that list from scratch each time it is called. Recovery evaluation walks the children
 * before the component itself.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic;
using Applications.SciencesAppsShared.Infrastructure.Common.Extensions;

namespace Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.ViewModels
{
    public sealed class ComponentViewModel : NodeViewModel<TrafficLightComponent>
    {
        public string SubSystemName => Model.SubSystemName;

        public ObservableCollection<SubComponentViewModel> SubComponentsCollection { get; } = new ObservableCollection<SubComponentViewModel>();

        /// <summary>
        /// A new list is built on every read, so adding to or removing from the returned list
        /// leaves SubComponentsCollection unchanged.
        /// </summary>
        public override IList<NodeViewModel> SubComponentsViewModelCollection => SubComponentsCollection.Cast<NodeViewModel>().ToList();

        public ComponentViewModel(SynchronizationContext synchronizationContext, TrafficLightComponent model)
            : base(synchronizationContext, model)
        {
            UpdateSubComponents(model.SubComponents);

            OnDispose(() => SubComponentsCollection.Reset());
        }

        public void UpdateSubComponents(IEnumerable<TrafficLightSubComponent> subComponents)
        {
            SubComponentsCollection.Reset();

            foreach (var subComponent in subComponents)
            {
                var subComponentViewModel = new SubComponentViewModel(SynchronizationContext, subComponent);
                // Refresh runs before the add because the base constructor only copies ProviderId,
                // Name and State; EstimatedDuration and Messages are filled in by Refresh.
                subComponentViewModel.Refresh();

                SubComponentsCollection.Add(subComponentViewModel);
            }
        }

        public override void InvalidateNeedsRecovery()
        {
            // With no sub-components only the component's own state is evaluated.
            if (!SubComponentsCollection.Any())
            {
                base.InvalidateNeedsRecovery();
                return;
            }

            // Children are evaluated first, but the component's own NeedsRecovery still comes only
            // from its own State, not from its children's.
            foreach (var subComponentViewModel in SubComponentsCollection)
            {
                subComponentViewModel.InvalidateNeedsRecovery();
            }

            base.InvalidateNeedsRecovery();
        }
    }
}
