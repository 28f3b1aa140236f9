// Stand-in for Prism.Interactivity.InteractionRequest.InteractionRequest<T> (Prism library): a view
// model raises it with a context; the view's handler gets the context through Raised, deals with
// it (a dialog, for example) and calls the callback, which hands the context back.
using System;

namespace Prism.Interactivity.InteractionRequest
{
    public class InteractionRequest<T> where T : INotification
    {
        public event EventHandler<InteractionRequestedEventArgs> Raised;

        public void Raise(T context)
        {
            Raise(context, c => { });
        }

        public void Raise(T context, Action<T> callback)
        {
            Raised?.Invoke(this, new InteractionRequestedEventArgs(context, () => callback?.Invoke(context)));
        }
    }
}
