using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces
{
    /// <summary>
    /// The view model of a DMP logout, raised through an interaction request.
    /// </summary>
    public interface IDMPLogoutViewModel : INotification
    {
    }
}
