/*
 * Runs the vibration-preparation task only when the instrument's vibration manager is available
 * and reports a state other than NonVibratingOrUnknown. The task is bracketed by start and stop
 * status messages.
 */
using System;

using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.VibrationManagement;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class CheckIfVibratingSoonActivity : ITask
    {
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(ConvertOldTomoHolderCalibrationFileTask));

        private readonly PrepareAvoidVibrationTask _prepareAvoidVibrationTask;
        private readonly IStatusUpdateService _statusUpdateService;

        public CheckIfVibratingSoonActivity(
            PrepareAvoidVibrationTask prepareAvoidVibrationTask,
            IStatusUpdateService statusUpdateService)
        {
            _prepareAvoidVibrationTask = prepareAvoidVibrationTask ?? throw new ArgumentNullException(nameof(prepareAvoidVibrationTask));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
        }

        public void Execute()
        {
            var manager = OmpFactory.Instrument.VibrationManager;
            // With no vibration manager available there is nothing to do, and the activity ends
            // without error.
            if (!manager.IsAvailable)
            {
                return;
            }

            var state = manager.GetState();
            _log.Developer2.Information(nameof(Execute), "Vibration manager state: {0}.", state);

            // Nothing is prepared when the state is non-vibrating or unknown.
            if (state == VibrationState.NonVibratingOrUnknown)
            {
                return;
            }

            _statusUpdateService.ReportStatus(Resources.PrepareForNonVibratingStateStart);

            // Runs synchronously within this call. If it throws, the exception propagates and the
            // stop status is not reported.
            _prepareAvoidVibrationTask.Execute();

            _statusUpdateService.ReportStatus(Resources.PrepareForNonVibratingStateStop);
        }
    }
}
