using Applications.SciencesAppsShared.Types.Enums;

namespace Applications.SciencesAppsShared.Types.Sessions
{
    /// <summary>
    /// Checks whether the last or a given session can be loaded, accessed and revised.
    /// </summary>
    public interface ISessionChecker
    {
        /// <summary>
        /// Modes
        /// </summary>
        OperatingMode Mode { get; }

        /// <summary>
        /// Path to last session
        /// </summary>
        string GetLastSessionPath();

        /// <summary>
        /// Can load last session
        /// </summary>
        bool CanLoadLastSession();
        
        /// <summary>
        /// Can access session content
        /// </summary>
        bool CanAccessSessionContent(string path);

        /// <summary>
        /// Has last session
        /// </summary>
        bool HasLastSession();

        /// <summary>
        /// Can access last session content
        /// </summary>
        bool CanAccessLastSessionContent();

        /// <summary>
        /// Revise session setup for a path
        /// </summary>
        bool ReviseSessionSetup(string path);

        /// <summary>
        /// Revise last session setup
        /// </summary>
        bool ReviseLastSessionSetup();

        /// <summary>
        /// Tells whether the last session's path and name are valid.
        /// </summary>
        bool IsLastSessionHasValidSessionPathName();
    }
}
