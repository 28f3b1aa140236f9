/*
 * Hands every screening call to the IAtlasDataService given at construction. Only
 * InitializeScreeningSession adds logic of its own: it turns any exception from initializing the
 * atlas data service for the operating mode into a logged error and a false result. SessionChecker
 * exposes the static checker of AtlasDataServiceXml.
 */
using System;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.Types.Enums;
using Rendario.Applications.Common.Logging;

namespace Applications.SciencesAppsShared.GridAtlas.Persistence.Screening
{
    /// <summary>
    /// Screening session data kept in atlas session files through the atlas data service.
    /// </summary>
    public class ScreeningDataServiceXml : IScreeningDataService
    {
        private readonly IAtlasDataService _atlasDataService;
        private ILogMessage Log { get; } = new LogMessage("GridAtlas.Persistence", typeof(ScreeningDataServiceXml));

        /// <summary>
        /// The checker of the atlas session files that screening keeps.
        /// </summary>
        public static IAtlasSessionChecker SessionChecker => AtlasDataServiceXml.SessionChecker;

        public ScreeningDataServiceXml(IAtlasDataService atlasDataService)
        {
            _atlasDataService = atlasDataService;
        }

        public bool InitializeScreeningSession(OperatingMode operatingMode)
        {
            try
            {
                // An exception of any type thrown here is caught below, so initialization never
                // throws to the caller.
                _atlasDataService.InitializeAtlasDataService(operatingMode);
                return true;
            }
            catch (Exception e)
            {
                // Logs the whole exception text, stack trace included, on the Developer2 channel
                // before the failure is reported as false.
                Log.Developer2.Error(e.ToString());
                return false;
            }
        }

        public void ResetScreeningSession()
        {
            _atlasDataService.ClearSession();
        }

        public string GetDefaultSessionStorageFolder()
        {
            return _atlasDataService.GetDefaultStorageFolder();
        }

        public bool CanAccessSessionContent(string lastSessionId)
        {
            return _atlasDataService.CanAccessSessionContent(lastSessionId);
        }
    }
}
