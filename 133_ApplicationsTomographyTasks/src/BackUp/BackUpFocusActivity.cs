/*
 * Reads the current focus from the low-dose server, logs it, and stores it in the back-up
 * parameters of the activity data.
 */
using System.ComponentModel;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.BackUp
{
    [Description("Back-Up Focus")]
    public class BackUpFocusActivity : ITask
    {
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(BackUpFocusActivity));
        private readonly ITomoActivityData _tomoActivityData;
        private readonly ILowDoseServer _lowDoseServer;

        public BackUpFocusActivity(ITomoActivityData tomoActivityData, ILowDoseServer lowDoseServer)
        {
            _tomoActivityData = tomoActivityData;
            _lowDoseServer = lowDoseServer;
        }

        public void Execute()
        {
            // Read live at execution, so the stored value is the focus at the moment this activity
            // runs.
            var focus = _lowDoseServer.GetFocus();
            _log.Developer2.Information(nameof(Execute), $"Back-up focus value {focus}");
            _tomoActivityData.BackupParameters.Focus = focus;
        }
    }
}
