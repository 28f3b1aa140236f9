using System.Threading.Tasks;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces
{
    /// <summary>
    /// The DMP user's login: its state, access token and events.
    /// </summary>
    public interface IDMPLoginModel
    {
        bool LoggedIn { get; }
        string LoggedInForUser { get; }
        string AccessToken { get; }
        IDMPLoginModelEvents Events { get; }
        Task LoginAsync(string userName, string password);
        Task LogoutAsync();
    }
}
