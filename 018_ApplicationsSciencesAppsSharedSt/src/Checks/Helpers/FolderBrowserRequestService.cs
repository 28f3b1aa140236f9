using System;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.Helpers
{
    /// <summary>
    /// Hands a folder request to whoever listens (the start-up checks screen) and returns its answer.
    /// </summary>
    public class FolderBrowserRequestService : IFolderBrowserRequestService
    {
        public event EventHandler<FolderBrowserRequestEventArgs> FolderPathRequested;

        public string RequestFolderPath()
        {
            var request = new FolderBrowserRequestEventArgs();
            FolderPathRequested?.Invoke(this, request);
            return request.Path;
        }
    }
}
