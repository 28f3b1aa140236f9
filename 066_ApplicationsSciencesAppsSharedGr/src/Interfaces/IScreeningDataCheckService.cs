using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces
{
    /// <summary>
    /// Checks the screening session data: loads the last session, resets it, and tells whether a
    /// session's content can be read.
    /// </summary>
    public interface IScreeningDataCheckService
    {
        ScreeningDataCheckDto InitializeScreeningSession();

        bool ResetScreeningSession();

        bool CanAccessSessionContent(string lastSessionId);
    }
}
