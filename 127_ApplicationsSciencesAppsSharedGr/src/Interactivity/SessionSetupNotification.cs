/*
 * Carries a session setup prompt's title, content and allowed buttons to an interaction request,
 * and holds the user's chosen response.
 */
using System.Windows;
using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Interactivity
{
    public class SessionSetupNotification : INotification
    {
        public object Content { get; set; }

        public string Title { get; set; }

        public MessageBoxResult UserResponse { get; set; }

        public MessageBoxButton AllowedUserResponses { get; set; }
    }
}
