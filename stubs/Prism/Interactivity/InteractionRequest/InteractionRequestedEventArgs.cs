// Stand-in for Prism.Interactivity.InteractionRequest.InteractionRequestedEventArgs (Prism
// library): the context of a raised interaction and the callback to call when it is done.
using System;

namespace Prism.Interactivity.InteractionRequest
{
    public class InteractionRequestedEventArgs : EventArgs
    {
        public InteractionRequestedEventArgs(INotification context, Action callback)
        {
            Context = context;
            Callback = callback;
        }

        public INotification Context { get; }

        public Action Callback { get; }
    }
}
