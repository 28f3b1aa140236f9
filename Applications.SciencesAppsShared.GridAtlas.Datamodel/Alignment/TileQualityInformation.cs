namespace Applications.SciencesAppsShared.GridAtlas.Datamodel.Alignment
{
    /// <summary>
    /// How well a tile suits the atlas alignment: the strength of its image structure and its distance from the stage centre.
    /// </summary>
    public class TileQualityInformation
    {
        public ITile Tile { get; set; }
        public double ImageStructureStrength { get; set; }
        public double DistanceFromStageCenter { get; set; }
    }
}
