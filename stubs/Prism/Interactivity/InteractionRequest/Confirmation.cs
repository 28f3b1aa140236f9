// Stand-in for Prism.Interactivity.InteractionRequest.Confirmation (Prism library): a notification
// whose handler records whether the user confirmed it.
namespace Prism.Interactivity.InteractionRequest
{
    public class Confirmation : Notification, IConfirmation
    {
        public bool Confirmed { get; set; }
    }
}
