namespace Applications.SciencesAppsShared.GridAtlas.Datamodel
{
    /// <summary>
    /// An atlas: the overview of a grid, made of tiles, that screening starts from.
    /// </summary>
    public interface IAtlas
    {
    }
}
