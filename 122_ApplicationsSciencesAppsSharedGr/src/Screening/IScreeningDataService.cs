using Applications.SciencesAppsShared.Types.Enums;

namespace Applications.SciencesAppsShared.GridAtlas.Persistence.Screening
{
    /// <summary>
    /// The session data of screening: its atlas session, the last one, and where sessions are stored.
    /// </summary>
    public interface IScreeningDataService
    {
        /// <summary>
        /// Reads the configuration of the mode and loads its last session; false when that fails.
        /// </summary>
        bool InitializeScreeningSession(OperatingMode operatingMode);

        void ResetScreeningSession();

        string GetDefaultSessionStorageFolder();

        bool CanAccessSessionContent(string lastSessionId);
    }
}
