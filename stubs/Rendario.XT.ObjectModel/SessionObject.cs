// Stands in for the user session of the xT server's object model: who is logged in and at which level; it tells its
// listeners when a user logs in or out and when the level changes.
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class SessionObject : ISession
    {
        public event System.Action<string, string> OnUserLoggedIn;

        public event System.Action OnUserLoggedOut;

        public event System.Action<string> OnUserLevelChanged;

        public bool LoggedIn { get; private set; }

        public string UserName { get; private set; } = string.Empty;

        public string UserLevel { get; private set; } = string.Empty;

        public void LogIn(string userName, string userLevel)
        {
            LoggedIn = true;
            UserName = userName;
            UserLevel = userLevel;
            OnUserLoggedIn?.Invoke(userName, userLevel);
        }

        public void ChangeLevel(string userLevel)
        {
            UserLevel = userLevel;
            OnUserLevelChanged?.Invoke(userLevel);
        }

        public void LogOut()
        {
            LoggedIn = false;
            UserName = UserLevel = string.Empty;
            OnUserLoggedOut?.Invoke();
        }
    }
}
