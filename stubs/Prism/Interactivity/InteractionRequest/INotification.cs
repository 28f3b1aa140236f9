// Stand-in for Prism.Interactivity.InteractionRequest.INotification (Prism library): the content
// of an interaction that a view model asks the view for.
namespace Prism.Interactivity.InteractionRequest
{
    public interface INotification
    {
        string Title { get; set; }

        object Content { get; set; }
    }
}
