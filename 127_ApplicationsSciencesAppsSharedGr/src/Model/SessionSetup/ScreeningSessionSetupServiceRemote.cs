/*
 * Passes screening session setup calls straight to a ScreeningSessionSetupClientProxy and returns
 * the proxy's results unchanged. It holds no state of its own beyond that proxy.
 */
namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Model.SessionSetup {
        using System;
        using GridAtlas.ServiceShared.ClientProxy;
        using GridAtlas.ServiceShared.Dto;
        using GridAtlas.ServiceShared.Interfaces;

        /// <summary>
        /// Remote service interface for the application. Relays the calls to the actual implementation in the windows service hosting this functionality
        /// </summary>
        public class ScreeningSessionSetupServiceRemote : IScreeningSessionSetupService {
                /// <summary>
                /// Set once in the constructor and used by every method.
                /// </summary>
                private ScreeningSessionSetupClientProxy ClientProxy { get; }

                public ScreeningSessionSetupServiceRemote(ScreeningSessionSetupClientProxy clientProxy) {
                        ClientProxy = clientProxy;
                }

                /// <summary>
                /// Both events start with an empty handler, so raising them with no subscribers
                /// calls nothing.
                /// </summary>
                public event EventHandler SessionUpdated = delegate { };
                public event EventHandler SessionAcquired = delegate { };

                public ScreeningSessionDto CreateDefaultScreeningSession() {
                        return ClientProxy.CreateDefaultScreeningSession();
                }

                public ScreeningSessionDto GetCurrentScreeningSession() {
                        return ClientProxy.GetCurrentScreeningSession();
                }

                public bool SaveScreeningSession(ScreeningSessionDto screeningSessionDto) {
                        // Returns the proxy's bool result unchanged.
                        return ClientProxy.SaveScreeningSession(screeningSessionDto);
                }

                public ScreeningSessionDto LoadScreeningSessionFromDisk(string path) {
                        return ClientProxy.LoadScreeningSessionFromDisk(path);
                }

                public bool CanUseLocationForStorage(string path, out string reason) {
                        // The out reason is filled by the proxy call and handed back to the caller
                        // unchanged, together with the bool result.
                        return ClientProxy.CanUseLocationForStorage(path, out reason);
                }
        }
}
