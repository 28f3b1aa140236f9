using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels;

namespace Applications.EpuD.GridAtlas.UserInterface.ViewModels
{
    /// <summary>
    /// The screening task view model of EPU-D, which its atlas module registers as the screening task view model.
    /// </summary>
    public class ScreeningTaskViewModelEpuD : IScreeningTaskViewModel
    {
    }
}
