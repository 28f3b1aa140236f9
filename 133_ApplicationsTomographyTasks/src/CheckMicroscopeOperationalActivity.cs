/*
 * Throws MicroscopeIsNotReadyException when the microscope is not ready. By default it checks the
 * full operational state and waits for column valves; otherwise it checks only high tension.
 * Progress messages go to the status service.
 */
using System;
using System.ComponentModel;

using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Custom activity to check if microscope is operational.
    /// </summary>
    [Description("Check Microscope Operational")]
    public class CheckMicroscopeOperationalActivity : ITask
    {
        private readonly IStatusUpdateService _statusUpdateService;
        /// <summary>
        /// Fallback message used when a check fails without reporting its own error. A reported
        /// error replaces it and stays for later runs of the same instance.
        /// </summary>
        private string _errorMessage = Resources.ColumnValveClose;

        public bool CheckColumnValves { get; set; } = true;

        public CheckMicroscopeOperationalActivity(IStatusUpdateService statusUpdateService)
        {
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
        }

        public void Execute()
        {
            if(CheckColumnValves)
            {
                Execute(true);
            }
            else
            {
                ExecuteHighTensionOnly();
            }
        }

        internal void Execute(bool waitForColumnValues)
        {
            if (!Rendario.Applications.Common.Tasks.Microscope.IsOperational(ShowMessage, SetErrorMessage, waitForColumnValues))
            {
                throw new MicroscopeIsNotReadyException(_errorMessage);
            }
        }

        internal void ExecuteHighTensionOnly()
        {
            // Only the first argument of the error callback is kept as the exception message.
            if (!Rendario.Applications.Common.Tasks.Microscope.IsHighTensionOn((error, _, __) => SetErrorMessage(error)))
            {
                throw new MicroscopeIsNotReadyException(_errorMessage);
            }
        }

        private void ShowMessage(string message)
        {
            _statusUpdateService.ReportStatus(message);
        }

        private void SetErrorMessage(string message)
        {
            _errorMessage = message;
        }
    }
}
