/*
 * Leaf node view model for a sub-component, adding only the name of the component it belongs to,
 * read straight from the model.
 */
using System.Threading;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic;

namespace Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.ViewModels
{
    public sealed class SubComponentViewModel : NodeViewModel<TrafficLightSubComponent>
    {
        public string ComponentName => Model.ComponentName;

        public SubComponentViewModel(SynchronizationContext synchronizationContext, TrafficLightSubComponent model)
            : base(synchronizationContext, model)
        {
        }
    }
}
