namespace Applications.SciencesAppsShared
{
    /// <summary>
    /// The regions of the shell that modules place their views in, by the names of these members.
    /// </summary>
    public static class RegionNameConstants
    {
        public enum RegionNames
        {
            DMPLoginRegion
        }
    }
}
