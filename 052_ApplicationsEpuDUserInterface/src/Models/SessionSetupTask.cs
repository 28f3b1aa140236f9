namespace Applications.EpuD.UserInterface.Models
{
    using System;
    using System.IO;
    using Applications.EpuD.Datamodel;
    using Applications.SciencesAppsShared.Types.Services;
    using Rendario.Applications.Common.Services;

    /// <summary>
    ///     Edits the session settings and stores them as the data service's current session. A new
    ///     session replaces the edited one only when the user confirms it.
    /// </summary>
    public class SessionSetupTask : ISessionSetupTask
    {
        private readonly IEpuDDataService _dataService;
        private readonly IEmailService _emailService;
        private readonly IStatusUpdateService _statusUpdateService;

        public SessionSetupTask(IEpuDDataService dataService, IEmailService emailService, IStatusUpdateService statusUpdateService)
        {
            _dataService = dataService ?? throw new ArgumentNullException(nameof(dataService));
            _emailService = emailService ?? throw new ArgumentNullException(nameof(emailService));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
        }

        public SessionData SessionData { get; private set; }

        public event EventHandler<ConfirmationEventArgs> DiscardChangesUserInteractionRequested;

        public event EventHandler SessionDataChanged;

        public event EventHandler SessionDataStored;

        /// <summary>
        ///     The task is shown: it edits the stored session when none is being edited.
        /// </summary>
        public void Enter()
        {
            if (SessionData == null)
            {
                LoadSession();
            }
        }

        /// <summary>
        ///     Edits the stored session, or a new one when none is stored.
        /// </summary>
        public void LoadSession()
        {
            var session = _dataService.CurrentSession;
            SessionData = session == null
                ? CreateSessionData()
                : new SessionData { Name = session.Name, OutputFolder = session.OutputFolder, IsBatchAcquisitionSession = session.BatchAcquisition };
            SessionDataChanged?.Invoke(this, EventArgs.Empty);
        }

        public void CreateNewSession()
        {
            var confirmation = new ConfirmationEventArgs();
            DiscardChangesUserInteractionRequested?.Invoke(this, confirmation);
            if (!confirmation.Confirmed)
            {
                return;
            }

            SessionData = CreateSessionData();
            SessionDataChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Creates the session's output folder and stores the session; a session without an
        ///     output folder, or whose folder can't be made, is refused.
        /// </summary>
        public void SaveSession()
        {
            if (string.IsNullOrWhiteSpace(SessionData?.OutputFolder))
            {
                _statusUpdateService.ReportError("The session has no output folder.");
                return;
            }

            try
            {
                Directory.CreateDirectory(SessionData.OutputFolder);
            }
            catch (Exception exception)
            {
                _statusUpdateService.ReportError($"The output folder {SessionData.OutputFolder} can't be used: {exception.Message}");
                return;
            }

            _dataService.CurrentSession = new EpuDSession
            {
                Name = SessionData.Name,
                OutputFolder = SessionData.OutputFolder,
                BatchAcquisition = SessionData.IsBatchAcquisitionSession,
            };
            _statusUpdateService.ReportStatus($"Session {SessionData.Name} stored.");
            SessionDataStored?.Invoke(this, EventArgs.Empty);
        }

        public void SendTestEmail()
        {
            var (sent, message) = _emailService.SendTestEmail(SessionData?.EmailRecipients, SessionData?.Name);
            if (sent)
            {
                _statusUpdateService.ReportStatus(message);
            }
            else
            {
                _statusUpdateService.ReportError(message);
            }
        }

        /// <summary>
        ///     The task is shown again: a session stored meanwhile is shown when the edited one is the stored one.
        /// </summary>
        public void Invalidate()
        {
            var session = _dataService.CurrentSession;
            if (session != null && SessionData?.Name == session.Name)
            {
                LoadSession();
            }
        }

        private static SessionData CreateSessionData()
        {
            var name = $"EPU-D_{DateTime.Now:yyyyMMdd_HHmmss}";
            return new SessionData
            {
                Name = name,
                OutputFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "EPU-D", name),
            };
        }
    }
}
