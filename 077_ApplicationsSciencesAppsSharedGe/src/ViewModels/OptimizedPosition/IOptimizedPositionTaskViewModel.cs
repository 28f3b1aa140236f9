namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.OptimizedPosition
{
    /// <summary>
    /// The view model of the optimized position task, as its views take it.
    /// </summary>
    public interface IOptimizedPositionTaskViewModel
    {
    }
}
