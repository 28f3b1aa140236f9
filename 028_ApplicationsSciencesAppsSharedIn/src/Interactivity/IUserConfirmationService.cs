namespace Applications.SciencesAppsShared.Infrastructure.Common.Interactivity
{
    /// <summary>The contract of <see cref="UserConfirmationService"/>, as its callers use it.</summary>
    public interface IUserConfirmationService
    {
        event EventHandler<UserConfirmationEventArgs>? UserConfirmationRequested;
        bool GetUserConfirmation(string? title = null, string? content = null);
    }
}
