using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.SessionSetup
{
    /// <summary>
    /// Makes the view model of a screening session.
    /// </summary>
    public interface IScreeningSessionViewModelFactory
    {
        ScreeningSessionViewModel CreateScreeningSessionViewModel(ScreeningSessionDto screeningSessionDto);
    }
}
