using System;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.Helpers
{
    /// <summary>
    /// A request for a folder; Path stays null unless the user chose one.
    /// </summary>
    public class FolderBrowserRequestEventArgs : EventArgs
    {
        public string Path { get; set; }
    }
}
