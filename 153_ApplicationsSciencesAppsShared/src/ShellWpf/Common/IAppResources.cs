using System;

namespace Applications.SciencesAppsShared.ShellWpf.Common
{
    /// <summary>
    /// What an application shows of itself: its title, version statement, e-mail address, and the
    /// images of its splash screen, about box, credits and icon.
    /// </summary>
    public interface IAppResources
    {
        string AppTitle { get; }

        string AppVersionStatement { get; }

        string AppEmailAddress { get; }

        Uri SplashImageUri { get; }

        Uri AboutImageUri { get; }

        Uri CreditsImageUri { get; }

        Uri IconUri { get; }
    }
}
