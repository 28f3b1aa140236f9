using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Interactivity
{
    /// <summary>
    /// Asks the view for a folder: the dialog starts at SelectedPath and, when confirmed, leaves the
    /// chosen folder there.
    /// </summary>
    public class FolderBrowseConfirmation : Confirmation
    {
        public bool ShowNewFolderButton { get; set; }

        public string SelectedPath { get; set; }
    }
}
