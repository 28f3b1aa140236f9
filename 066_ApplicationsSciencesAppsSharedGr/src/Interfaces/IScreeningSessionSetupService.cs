using System;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces
{
    /// <summary>
    /// Sets up the screening session: creates, reads, saves and loads it, and checks a storage folder.
    /// </summary>
    public interface IScreeningSessionSetupService
    {
        event EventHandler SessionUpdated;

        event EventHandler SessionAcquired;

        ScreeningSessionDto CreateDefaultScreeningSession();

        ScreeningSessionDto GetCurrentScreeningSession();

        bool SaveScreeningSession(ScreeningSessionDto screeningSessionDto);

        ScreeningSessionDto LoadScreeningSessionFromDisk(string path);

        bool CanUseLocationForStorage(string path, out string reason);
    }
}
