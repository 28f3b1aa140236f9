using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Interactivity
{
    /// <summary>
    /// Asks the view for a file: the dialog's title is Title and its file filter the Content; when
    /// confirmed, the chosen file is left in FilePath.
    /// </summary>
    public class FileDialogConfirmation : Confirmation
    {
        public string FilePath { get; set; }
    }
}
