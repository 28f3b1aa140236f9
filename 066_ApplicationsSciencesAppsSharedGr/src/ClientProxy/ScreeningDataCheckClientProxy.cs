/*
 * Wraps the screening data check service in three blocking gRPC calls: start a screening session,
 * reset it, and ask whether a previous session's content can be reached. Each call reduces the
 * reply to a success flag, and the start call also passes on the failure text.
 */
using static Applications.SciencesAppsShared.GridAtlas.ServiceShared.ScreeningDataCheckSvc;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.ClientProxy
{
    public class ScreeningDataCheckClientProxy
    {
        private readonly ScreeningDataCheckSvcClient _screeningDataCheckSvcClient;

        public ScreeningDataCheckClientProxy(ScreeningDataCheckSvcClient screeningDataCheckSvcClient)
        {
            _screeningDataCheckSvcClient = screeningDataCheckSvcClient;
        }

        public Dto.ScreeningDataCheckDto InitializeScreeningSession()
        {
            var initializeResult = _screeningDataCheckSvcClient.InitializeScreeningSession(
                new ScreeningDataCheckRequester
                {
                    Name = nameof(ScreeningDataCheckClientProxy),
                });
            // FailureReason is copied even on success; protobuf strings default to empty rather
            // than null, so ErrorDescription is empty when the server set no reason.
            return new Dto.ScreeningDataCheckDto
            {
                IsInitialized = initializeResult.Success,
                ErrorDescription = initializeResult.FailureReason,
            };
        }

        public bool ResetScreeningSession()
        {
            var resetResult = _screeningDataCheckSvcClient.ResetScreeningSession(
                new ScreeningDataCheckRequester
                {
                    Name = nameof(ScreeningDataCheckClientProxy),
                });
            return resetResult.Success;
        }

        public bool CanAccessSessionContent(string lastSessionId)
        {
            // Unlike the other two calls, this request carries only the session id and no
            // requester name. A null id makes the generated message setter throw
            // ArgumentNullException before any call is sent.
            var accessResult = _screeningDataCheckSvcClient.CanAccessSessionContent(new LastSessionIdMessage
            {
               LastSessionId = lastSessionId, 
            });
            return accessResult.Success;
        }
    }
}
