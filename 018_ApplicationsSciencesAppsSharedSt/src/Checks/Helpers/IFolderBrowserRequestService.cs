using System;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.Helpers
{
    /// <summary>
    /// Lets a check ask the user for a folder: the screen that handles FolderPathRequested sets the
    /// chosen path on the event arguments.
    /// </summary>
    public interface IFolderBrowserRequestService
    {
        event EventHandler<FolderBrowserRequestEventArgs> FolderPathRequested;

        /// <summary>
        /// Returns the folder the user chose, or null when nobody chose one.
        /// </summary>
        string RequestFolderPath();
    }
}
