/*
 * Asks for a yes/no answer by raising an event synchronously and then reading back whatever the
 * handlers set on the shared arguments.
 */
namespace Applications.SciencesAppsShared.Infrastructure.Common.Interactivity;

public sealed class UserConfirmationService : IUserConfirmationService
{
    public event EventHandler<UserConfirmationEventArgs>? UserConfirmationRequested;

    public bool GetUserConfirmation(string? title = null, string? content = null)
    {
        var eventArgs = new UserConfirmationEventArgs
        {
            Title = title,
            Content = content
        };

        this.RaiseUserConfirmationRequested(eventArgs);

        // Without a subscriber, or when no handler sets Confirmed, the answer is false. With
        // several handlers, the last write wins.
        return eventArgs.Confirmed;
    }

    private void RaiseUserConfirmationRequested(UserConfirmationEventArgs eventArgs)
    {
        UserConfirmationRequested?.Invoke(this, eventArgs);
    }
}
