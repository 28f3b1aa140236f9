/*
 * Implements IScreeningDataCheckService by passing each of its three calls to a
 * ScreeningDataCheckClientProxy and returning the proxy's result unchanged, with no caching,
 * checks or state of its own.
 */
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.ClientProxy;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;

namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic.ValidationChecks.Sessions
{
    public class ScreeningDataCheckServiceRemote : IScreeningDataCheckService
    {
        private readonly ScreeningDataCheckClientProxy _screeningDataCheckClientProxy;

        /// <summary>
        /// The proxy is stored as given; it is the only state, and all three calls share it.
        /// </summary>
        public ScreeningDataCheckServiceRemote(ScreeningDataCheckClientProxy screeningDataCheckClientProxy)
        {
            _screeningDataCheckClientProxy = screeningDataCheckClientProxy;
        }

        public ScreeningDataCheckDto InitializeScreeningSession()
        {
            return _screeningDataCheckClientProxy.InitializeScreeningSession();
        }

        public bool ResetScreeningSession()
        {
            return _screeningDataCheckClientProxy.ResetScreeningSession();
        }

        /// <summary>
        /// AtlasSessionDataAccessCheck passes a session path string here as lastSessionId.
        /// </summary>
        public bool CanAccessSessionContent(string lastSessionId)
        {
            return _screeningDataCheckClientProxy.CanAccessSessionContent(lastSessionId);
        }
    }
}
