/*
 * Top-level node view model that also turns the system's messages into tooltip text.
 */
using System.Threading;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic;
using Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.Utils;

namespace Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.ViewModels
{
    public sealed class SystemViewModel : NodeViewModel<TrafficLightSystem>
    {
        public string ToolTip
        {
            get { return GetProperty<string>(); }
            private set { SetProperty(value); }
        }

        public SystemViewModel(SynchronizationContext synchronizationContext, TrafficLightSystem model) 
            : base(synchronizationContext, model)
        {
        }

        public override void Refresh(TrafficLightSystem model = null)
        {
            base.Refresh(model);

            // The tooltip is set only here, so it stays unset until the first Refresh. It reads
            // Model after base.Refresh, so a newly passed model is the one used.
            ToolTip = Model.Messages.ToToolTip();
        }
    }
}
