namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.Screening.Interfaces
{
    /// <summary>
    /// A node category of a slot on screen: selecting it selects its nodes.
    /// </summary>
    public interface INodeCategoryViewModel
    {
        bool IsSelected { get; set; }

        int NrOfNodes { get; }

        int CategoryId { get; }
    }
}
