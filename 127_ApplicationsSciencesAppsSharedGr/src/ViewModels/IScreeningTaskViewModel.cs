namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels
{
    /// <summary>
    /// The view model of a product's screening task; each product's atlas module registers its own.
    /// </summary>
    public interface IScreeningTaskViewModel
    {
    }
}
