namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    /// <summary>
    /// Key names equal the member names. The atlas tasks use them to store tile counts in an
    /// image's custom data.
    /// </summary>
    public static class AtlasCustomDataKeys
    {
        public static readonly string NumberOfTilesPlanned = nameof(NumberOfTilesPlanned);
        public static readonly string NumberOfTilesAcquired = nameof(NumberOfTilesAcquired);
    }
}
