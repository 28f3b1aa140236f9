/*
 * Wraps the screening setup service for a client. Creating a default session, reading the current
 * one, saving, loading from a path and checking a storage path each make one blocking gRPC call.
 * Sessions are converted between ScreeningSessionDto and the session message by extension methods.
 * Only GetCurrentScreeningSession checks a success flag before converting the returned session.
 */
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Extensions;
using static Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningSetupSvc;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.ClientProxy
{
    public class ScreeningSessionSetupClientProxy
    {
        private readonly ScreeningSetupSvcClient _screeningSessionSetupClient;

        public ScreeningSessionSetupClientProxy(ScreeningSetupSvcClient screeningSessionSetupClient)
        {
            _screeningSessionSetupClient = screeningSessionSetupClient;
        }

        public ScreeningSessionDto CreateDefaultScreeningSession()
        {
            var defaultSessionResult = _screeningSessionSetupClient.CreateDefaultScreeningSession(new SetupServiceRequester
            {
                Name = nameof(ScreeningSessionSetupClientProxy)
            });

            return defaultSessionResult.Session.ToScreeningSessionDto();
        }

        public ScreeningSessionDto GetCurrentScreeningSession()
        {
            var currentSessionResult = _screeningSessionSetupClient.GetCurrentScreeningSession(new SetupServiceRequester
            {
                Name = nameof(ScreeningSessionSetupClientProxy)
            });

            // A failed lookup returns null rather than a DTO, so callers must handle null; the
            // session in a failed reply is never converted.
            return !currentSessionResult.Success ? null : currentSessionResult.Session.ToScreeningSessionDto();
        }

        public bool SaveScreeningSession(ScreeningSessionDto screeningSessionDto)
        {
            var saveSessionResult = _screeningSessionSetupClient.SaveScreeningSession(screeningSessionDto.ToScreeningSessionMessage());

            // Only the flag is passed back; any failure detail in the reply is not exposed to the
            // caller.
            return saveSessionResult.Success;
        }

        public ScreeningSessionDto LoadScreeningSessionFromDisk(string path)
        {
            // A null path makes the generated message setter throw ArgumentNullException before
            // any call is sent.
            var loadedSession = _screeningSessionSetupClient.LoadScreeningSessionFromDisk(new ScreeningSessionLocationMessage
            {
                Path = path
            });

            // No success flag is checked here, so whatever session the reply holds is converted.
            return loadedSession.Session.ToScreeningSessionDto();
        }

        public bool CanUseLocationForStorage(string path, out string reason)
        {
            var result = _screeningSessionSetupClient.CanUseLocationForStorage(new SessionOutputLocationMessage
            {
                Path = path
            });

            // reason is always assigned, even when the location is available; protobuf strings are
            // never null, so it is empty unless the server filled it.
            reason = result.ReasonIfNotAvailable;
            return result.IsAvailable;
        }
    }
}
