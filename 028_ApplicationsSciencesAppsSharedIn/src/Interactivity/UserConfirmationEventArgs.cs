/*
 * Carries a request's title and text to handlers, which write their answer back into Confirmed.
 */
namespace Applications.SciencesAppsShared.Infrastructure.Common.Interactivity;

public class UserConfirmationEventArgs : EventArgs
{
    public string? Title { get; init; }
    public string? Content { get; init; }
    public bool Confirmed { get; set; }
}
