namespace Applications.SciencesAppsShared.GridAtlas.Datamodel
{
    /// <summary>
    /// Copies an atlas session into another directory.
    /// </summary>
    public interface IAtlasSessionCopier
    {
        void CopyAtlasSession(IAtlasSession atlasSession, string targetDirectory);
    }
}
