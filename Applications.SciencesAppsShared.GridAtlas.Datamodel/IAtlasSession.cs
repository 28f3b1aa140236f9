using System;
using Applications.SciencesAppsShared.Types.Sessions;

namespace Applications.SciencesAppsShared.GridAtlas.Datamodel
{
    /// <summary>
    /// An atlas session: its name, the folder it is stored under, when it started, its description,
    /// the format of its images, and its atlas.
    /// </summary>
    public interface IAtlasSession
    {
        string Name { get; }

        string StorageFolder { get; }

        DateTime StartDateTime { get; }

        string Description { get; }

        ImageFileFormat ImageFileFormat { get; }

        IAtlas Atlas { get; }
    }
}
