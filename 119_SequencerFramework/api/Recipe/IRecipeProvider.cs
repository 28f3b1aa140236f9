namespace Applications.SciencesAppsShared.SequencerFramework.Recipe
{
    /// <summary>
    /// Gives the parsed recipe; the sequencer framework module registers it and the tile set activity builder resolves it (no part calls a member of it).
    /// </summary>
    public interface IRecipeProvider
    {
    }
}
