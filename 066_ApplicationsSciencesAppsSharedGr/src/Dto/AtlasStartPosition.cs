namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto
{
    /// <summary>
    /// Where an atlas acquisition starts: around the stage centre or at the current stage position.
    /// </summary>
    public enum AtlasStartPosition
    {
        Center,
        CurrentPosition
    }
}
