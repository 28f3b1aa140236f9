using System;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces
{
    public interface IDMPLoginModelEvents
    {
        /// <summary>Raised with the new state and the user (empty when logged out).</summary>
        event Action<(bool LoggedIn, string UserName)> LoggedInChanged;

        /// <summary>Raised with the user whose login was refused.</summary>
        event Action<string> LoginFailed;
    }
}
