namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// The operations of an image view that shows the integrated image of an acquisition and its fractions: step
    /// through them, go back to the integrated image, clear the display.
    /// </summary>
    public interface IImageViewOperationsViewModel
    {
        IRelayCommand MoveToPreviousCommand { get; }

        IRelayCommand MoveToNextCommand { get; }

        IRelayCommand LoadIntegratedImageCommand { get; }

        IRelayCommand ClearDisplayCommand { get; }
    }
}
