namespace Applications.EpuD.UserInterface.ViewModels
{
    using System;
    using System.Threading;
    using Applications.EpuD.UserInterface.Models;
    using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
    using Applications.SciencesAppsShared.InfrastructureWpf.Services;
    using Applications.SciencesAppsShared.Types.Helpers;
    using Applications.SciencesAppsShared.Visualizer.Interfaces;
    using Applications.SciencesAppsShared.Visualizer.UserInterfaceWpf.ViewModels;
    using Rendario.Applications.Common.Services;

    /// <summary>
    ///     A view model used for exporting a video containing a sequence of images a certain frame rate.
    /// </summary>
    public sealed class EpuDVideoExportViewModel : VideoExportViewModel
    {
        /// <summary>
        /// Session setup task whose stored-session event clears OutputFolder. It is held for the
        /// lifetime of this view model.
        /// </summary>
        private readonly ISessionSetupTask _sessionSetupTask;

        /// <summary>
        ///     Initializes a new instance of the <see cref="EpuDVideoExportViewModel" /> class.
        /// </summary>
        /// <param name="synchronizationContext">
        ///     The synchronization context. This object is currently not used in this implementation
        /// </param>
        /// <param name="directoryHelper">
        ///     A helper providing functionality related to searching for files in a
        ///     directory
        /// </param>
        /// <param name="videoExportService">Provides functionality related to creating an acquisition video using the images</param>
        /// <param name="validationRules">Provides rules used for validating the input provided by the user</param>
        /// <param name="statusUpdateService">Provides functionality for reporting a task progress</param>
        /// <param name="logService">Provides functionality related to logging relevant information</param>
        /// <param name="lockService">Provides functionality to lock and unlock a particular command button</param>
        /// <param name="sessionSetupTask">Provides functionality related to the setup of an EPU session</param>
        /// <exception cref="ArgumentNullException">
        ///     Will be thrown when <paramref name="directoryHelper" />,
        ///     <paramref name="videoExportService" />, <paramref name="validationRules" /> or <paramref name="lockService" /> is
        ///     null
        /// </exception>
        public EpuDVideoExportViewModel(
            SynchronizationContext synchronizationContext,
            [NotNull] IDirectoryHelper directoryHelper,
            [NotNull] IVideoExportService videoExportService,
            [NotNull] IVideoExportValidationRules validationRules,
            [NotNull] IStatusUpdateService statusUpdateService,
            [NotNull] ILogService logService,
            [NotNull] IInstrumentLockService lockService,
            [NotNull] ISessionSetupTask sessionSetupTask)
            : base(synchronizationContext, directoryHelper, videoExportService, validationRules, statusUpdateService, logService, lockService)
        {
            // The base constructor has already run at this point, so its own argument checks fire
            // before this one.
            _sessionSetupTask = sessionSetupTask
                                ?? throw new ArgumentNullException(nameof(sessionSetupTask));

            // Subscription and removal are handed to the base class as a pair. Every handler added
            // in SubscribeToEvents must also be removed in UnsubscribeFromEvents.
            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
        }

        /// <summary>
        /// Runs each time the session task reports stored session data, so a folder chosen before
        /// the session was stored is not kept for the next export.
        /// </summary>
        private void ResetOutputFolder(object sender, EventArgs eEventArgs)
        {
            // The user has to pick an export folder again after the session is stored.
            OutputFolder = string.Empty;
        }

        private void SubscribeToEvents()
        {
            _sessionSetupTask.SessionDataStored += ResetOutputFolder;
        }

        private void UnsubscribeFromEvents()
        {
            _sessionSetupTask.SessionDataStored -= ResetOutputFolder;
        }
    }
}
