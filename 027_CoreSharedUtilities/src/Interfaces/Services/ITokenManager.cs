namespace Core.Shared.Utilities.Interfaces.Services
{
    /// <summary>
    /// The tokens of one sign-in.
    /// </summary>
    public interface ITokenManager
    {
        bool IsAuthorized { get; }

        Token AccessToken { get; }

        Token RefreshToken { get; }
    }
}
