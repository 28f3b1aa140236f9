using System;

namespace Applications.SciencesAppsShared.GridAtlas.Datamodel
{
    /// <summary>
    /// Tells when an atlas session has been created or loaded.
    /// </summary>
    public interface IAtlasDataServiceEvents
    {
        event EventHandler OnSessionCreated;

        event EventHandler OnSessionLoaded;
    }
}
