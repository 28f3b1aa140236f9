namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Services.SessionSetup
{
    using ServiceShared.ClientProxy;
    using ServiceShared.Dto;
    using ServiceShared.Interfaces;
    using System;

    /// <summary>
    /// Class for client service that handles Grid Atlas setup related tasks
    /// </summary>
    public class ScreeningSessionSetupServiceRemote : IScreeningSessionSetupService
    {
        /// <summary>
        /// Session updated event
        /// </summary>
        public event EventHandler SessionUpdated = delegate { };

        /// <summary>
        /// Session acquired event
        /// </summary>
        public event EventHandler SessionAcquired = delegate { };

        /// <summary>
        /// Every operation is passed straight to this proxy, with no caching, retry or error
        /// handling added here. Any exception from the remote call reaches the caller unchanged.
        /// </summary>
        private ScreeningSessionSetupClientProxy ClientProxy { get; }

        /// <summary>
        /// Class constructor that takes a ScreeningSessionSetupClientProxy
        /// </summary>
        /// <param name="clientProxy">Client Proxy</param>
        public ScreeningSessionSetupServiceRemote(ScreeningSessionSetupClientProxy clientProxy)
        {
            // The proxy is stored as given, with no null check, so a null proxy fails only on the
            // first call.
            ClientProxy = clientProxy;
        }

        /// <summary>
        /// This instantiates nominal session prior to configuration details being set
        /// </summary>
        /// <returns></returns>
        public ScreeningSessionDto CreateDefaultScreeningSession()
        {
            // Nothing in this class raises SessionUpdated or SessionAcquired. Creating, saving or
            // loading a session here never notifies subscribers.
            return ClientProxy.CreateDefaultScreeningSession();
        }

        /// <summary>
        /// Returns configuration details pertaining to the current session
        /// </summary>
        /// <returns></returns>
        public ScreeningSessionDto GetCurrentScreeningSession()
        {
            return ClientProxy.GetCurrentScreeningSession();
        }

        /// <summary>
        /// Persist current Screening Session settings
        /// </summary>
        /// <param name="screeningSessionDto">Screening Session</param>
        /// <returns></returns>
        public bool SaveScreeningSession(ScreeningSessionDto screeningSessionDto)
        {
            // The returned flag comes from the remote service unchanged; this class does not
            // update any local state after a save.
            return ClientProxy.SaveScreeningSession(screeningSessionDto);
        }

        /// <summary>
        /// Loads persisted Screening Session settings
        /// </summary>
        /// <param name="path">Screening Session path</param>
        /// <returns></returns>
        public ScreeningSessionDto LoadScreeningSessionFromDisk(string path)
        {
            return ClientProxy.LoadScreeningSessionFromDisk(path);
        }

        /// <summary>
        /// To validate if an external location is available for storing instrument files. 
        /// </summary>
        /// <param name="path">A string value that contains the path to the directory that will be determined if the directory which will be used to store files.</param>
        /// <param name="reason"></param>
        /// <returns>true if path is available for storage, false otherwise; or get a string value that contains a message that indicates why a storage location cannot be used.</returns>
        public bool CanUseLocationForStorage(string path, out string reason)
        {
            // Both the result and the reason come from the remote service, so the storage check
            // runs against that service's view of the path, not this machine's.
            return ClientProxy.CanUseLocationForStorage(path, out reason);
        }
    }
}
