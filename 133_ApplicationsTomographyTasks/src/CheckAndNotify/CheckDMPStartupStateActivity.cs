/*
 * Runs three DMP startup checks in fixed order: a flag left from a previous run, an asynchronous
 * precondition check waited on synchronously, and a fractions check. The first two report an error
 * and throw TaskStoppedException, so a failure skips the checks after it. The fractions check only
 * posts a notification. The DMP session is read from the current session parameters on each use.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using System;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public class CheckDMPStartupStateActivity : ITask
    {
        private readonly IDMPService _dmpService;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly ITomoActivityServices _activityServices;
        private readonly ITomoActivityData _activityData;

        public CheckDMPStartupStateActivity([NotNull] ITomoActivityServices activityServices,
                                            [NotNull] ITomoActivityData activityData,
                                            [NotNull] IDMPService dmpService,
                                            [NotNull] IStatusUpdateService statusUpdateService)
        {
            _activityServices = activityServices ?? throw new ArgumentNullException(nameof(activityServices));
            _activityData = activityData ?? throw new ArgumentNullException(nameof(activityData));
            _dmpService = dmpService ?? throw new ArgumentNullException(nameof(dmpService));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
        }

        /// <summary>
        /// Re-read on each access, so it always reflects the session parameters at that moment.
        /// </summary>
        private IDMPSession DMPSession => _activityData.SessionParameters.DMPSession;

        public void Execute()
        {
            CheckPreviousRun();
            CheckPreconditions();
            CheckFractions();
        }

        private void CheckPreviousRun()
        {
            // A still-set RegisterAtDMP flag is reported as a failed previous run. A null service
            // makes the whole expression false, so the check is skipped.
            if (_dmpService?.AcquisitionRun.RegisterAtDMP ?? false)
            {
                _statusUpdateService.ReportError(Resources.CheckDMPStartup_PreviousRunFailed);
                throw new TaskStoppedException();
            }
        }

        private void CheckPreconditions()
        {
            try
            {
                // GetAwaiter().GetResult() blocks until the check finishes and rethrows its
                // exception unwrapped. With a null service the whole chain is skipped.
                _dmpService?.AcquisitionRun.PreConditionCheckAsync(DMPSession).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                _statusUpdateService.ReportError(e.Message);
                // Any exception becomes a TaskStoppedException carrying only its message; the
                // original exception is not attached.
                throw new TaskStoppedException(e.Message);
            }
        }

        private void CheckFractions()
        {
            var fractionsEnabled = ImageStorageParametersFactory.AreFractionsEnabled(_activityServices.PresetManager, _activityData.TomoSequencerSettings.MicroscopeSettingsService);
            // Notifies only when a dataset is selected but fractions are disabled; the run
            // continues.
            if (DMPSession.IsDatasetSelected() && (!fractionsEnabled))
            {
                _statusUpdateService.ReportNotification(Resources.CheckDMPStartup_NoFractions);
            }
        }
    }
}
