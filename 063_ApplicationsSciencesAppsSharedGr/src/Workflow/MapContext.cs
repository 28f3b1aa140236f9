namespace Applications.SciencesAppsShared.GridAtlas.BussinessLogic.Workflow
{
    /// <summary>
    /// The map that tiles are ordered for.
    /// </summary>
    public class MapContext
    {
    }
}
