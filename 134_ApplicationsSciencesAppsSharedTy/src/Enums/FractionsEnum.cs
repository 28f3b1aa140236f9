namespace Applications.SciencesAppsShared.Types.Enums
{
    /// <summary>
    /// The available choices for how frames are split into fractions.
    /// </summary>
    public enum FractionsEnum
    {
        Manual,
        Auto,
        No,
        Maximum,
        Eer
    }
}
