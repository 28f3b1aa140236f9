using System;

namespace Applications.SciencesAppsShared.GridAtlas.Datamodel
{
    /// <summary>
    /// An atlas session: its name, the folder it is stored under, when it started, and its atlas.
    /// </summary>
    public interface IAtlasSession
    {
        string Name { get; }

        string StorageFolder { get; }

        DateTime StartDateTime { get; }

        IAtlas Atlas { get; }
    }
}
