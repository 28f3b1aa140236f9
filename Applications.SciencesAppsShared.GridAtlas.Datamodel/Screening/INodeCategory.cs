namespace Applications.SciencesAppsShared.GridAtlas.Datamodel.Screening
{
    /// <summary>
    /// A category that the nodes of an atlas are sorted into.
    /// </summary>
    public interface INodeCategory
    {
        int CategoryId { get; }
        int NrOfNodes { get; }
    }
}
