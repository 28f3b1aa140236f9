using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.SessionSetup
{
    /// <summary>
    /// Makes the view model of a screening session from its data.
    /// </summary>
    public class ScreeningSessionViewModelFactory : IScreeningSessionViewModelFactory
    {
        public ScreeningSessionViewModel CreateScreeningSessionViewModel(ScreeningSessionDto screeningSessionDto) =>
            new ScreeningSessionViewModel(screeningSessionDto);
    }
}
