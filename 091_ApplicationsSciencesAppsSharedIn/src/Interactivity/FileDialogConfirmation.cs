using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Interactivity
{
    /// <summary>
    /// Asks the screen to pick a file: the filter comes as Content, the folder to start in as
    /// InitialDirectory; once confirmed, FilePath holds the chosen file.
    /// </summary>
    public class FileDialogConfirmation : Confirmation
    {
        public string InitialDirectory { get; set; }

        public string FilePath { get; set; }
    }
}
