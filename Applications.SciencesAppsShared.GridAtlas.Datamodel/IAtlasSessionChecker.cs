namespace Applications.SciencesAppsShared.GridAtlas.Datamodel
{
    /// <summary>
    /// The session checker of atlas sessions; it is used as an ISessionChecker.
    /// </summary>
    public interface IAtlasSessionChecker
    {
    }
}
