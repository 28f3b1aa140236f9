// Stand-in for IFeedbackSource of the outside Rendario.Applications.Common.Tasks library: a task that posts errors, messages and notifications.
using System;

namespace Rendario.Applications.Common.Tasks
{
    public interface IFeedbackSource
    {
        event EventHandler<FeedbackSourceEventArgs> ErrorPosted;

        event EventHandler<EventArgs<string>> MessagePosted;

        event EventHandler<FeedbackSourceEventArgs> NotificationPosted;
    }
}
