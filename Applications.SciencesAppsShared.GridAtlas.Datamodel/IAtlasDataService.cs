using Applications.SciencesAppsShared.Types.Enums;

namespace Applications.SciencesAppsShared.GridAtlas.Datamodel
{
    /// <summary>
    /// Keeps the current atlas session and remembers the last one for an operating mode.
    /// </summary>
    public interface IAtlasDataService
    {
        IAtlasSession CurrentSession { get; }

        string LastSessionId { get; }

        void InitializeAtlasDataService(OperatingMode mode);

        void CreateSession(string name, string storageFolder);

        void EditSession(string name, string storageFolder);

        bool CanChangeSessionName();

        void LoadSession(string filePath, bool storeConfiguration = true);

        /// <summary>
        /// Reads a session file without making it the current session.
        /// </summary>
        IAtlasSession RetrieveSession(string filePath);

        void ClearSession();

        string GetDefaultStorageFolder();

        void SetDefaultStorageFolder(string defaultStorageFolder);

        bool CanAccessSessionContent(string lastSessionId);
    }
}
