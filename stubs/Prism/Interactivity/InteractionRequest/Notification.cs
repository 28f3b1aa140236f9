// Stand-in for Prism.Interactivity.InteractionRequest.Notification (Prism library): a notification
// with a title and content.
namespace Prism.Interactivity.InteractionRequest
{
    public class Notification : INotification
    {
        public string Title { get; set; }

        public object Content { get; set; }
    }
}
