namespace Applications.SciencesAppsShared.General.UserInterface.Constants
{
    /// <summary>
    /// Whether a running task keeps the user from navigating away.
    /// </summary>
    public enum NavigationLockState
    {
        Unlocked,
        Locked
    }
}
