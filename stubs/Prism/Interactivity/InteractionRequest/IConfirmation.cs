// Stand-in for Prism.Interactivity.InteractionRequest.IConfirmation (Prism library): a notification
// that the user confirms or not.
namespace Prism.Interactivity.InteractionRequest
{
    public interface IConfirmation : INotification
    {
        bool Confirmed { get; set; }
    }
}
