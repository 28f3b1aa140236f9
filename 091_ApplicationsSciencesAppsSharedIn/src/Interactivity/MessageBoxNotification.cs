using System.Windows;
using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Interactivity
{
    /// <summary>
    /// Asks the view for a message box: the buttons it offers and, once it closes, the one the user chose.
    /// </summary>
    public class MessageBoxNotification : Notification
    {
        public MessageBoxButton AllowedUserResponses { get; set; }

        public MessageBoxImage MessageBoxImage { get; set; }

        public MessageBoxResult UserResponse { get; set; }
    }
}
