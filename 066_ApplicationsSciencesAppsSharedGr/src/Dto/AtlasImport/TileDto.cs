namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.AtlasImport
{
    /// <summary>
    /// A tile of an imported atlas.
    /// </summary>
    public class TileDto
    {
    }
}
