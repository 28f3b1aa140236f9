/*
 * Wraps the screening data service to answer session checks for local use. Initialization reads
 * the operating mode, initializes the session with it, then returns the last session path as the
 * error description. Reset is reported as successful when a default storage folder is still
 * available afterwards. The two protected virtual hooks replace static lookups, so subclasses can
 * substitute them.
 */
using Applications.SciencesAppsShared.GridAtlas.Datamodel.Screening;
using Applications.SciencesAppsShared.GridAtlas.Persistence.Screening;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.Sessions;

namespace Applications.SciencesAppsShared.GridAtlas.Service.ScreeningDataCheck
{
    public class ScreeningDataCheckServiceLocal : IScreeningDataCheckService
    {
        private readonly IScreeningDataService _screeningDataService;

        public ScreeningDataCheckServiceLocal(IScreeningDataService screeningDataService)
        {
            _screeningDataService = screeningDataService;
        }

        public ScreeningDataCheckDto InitializeScreeningSession()
        {
            OperatingMode operatingMode = GetOperatingMode();

            var isInitialized = _screeningDataService.InitializeScreeningSession(operatingMode);
            // Read after the initialize call, whether or not it succeeded.
            var errorDescription = GetLastSessionPath();

            return new ScreeningDataCheckDto
            {
                IsInitialized = isInitialized,
                ErrorDescription = errorDescription
            };
        }

        public bool ResetScreeningSession()
        {
            _screeningDataService.ResetScreeningSession();

            // The result comes from this folder query rather than from the reset call: a null or
            // empty folder yields false.
            return !string.IsNullOrEmpty(_screeningDataService.GetDefaultSessionStorageFolder());

        }

        public bool CanAccessSessionContent(string lastSessionId)
        {
            return _screeningDataService.CanAccessSessionContent(lastSessionId);
        }

        protected virtual OperatingMode GetOperatingMode()
        {
            return MicroscopeServiceHelpers.GetOperatingMode();
        }

        protected virtual string GetLastSessionPath()
        {
            // The cast throws if the static checker does not implement ISessionChecker.
            return ((ISessionChecker)ScreeningDataServiceXml.SessionChecker).GetLastSessionPath();
        }
    }
}
