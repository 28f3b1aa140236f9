/*
 * Restores the focus kept in the backup parameters through the low-dose server. The backed-up
 * value is logged and then applied. When no focus was backed up, the server's current focus is
 * read and set again, so the call still happens.
 */
using System.ComponentModel;

using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Tasks.Data;

using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Restore
{
    [Description("Restore Focus")]
    public class RestoreFocusActivity : ITask
    {
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(RestoreFocusActivity));

        private readonly ITomoActivityData _tomoActivityData;
        private readonly ILowDoseServer _lowDoseServer;

        public RestoreFocusActivity(ITomoActivityData tomoActivityData, ILowDoseServer lowDoseServer)
        {
            _tomoActivityData = tomoActivityData;
            _lowDoseServer = lowDoseServer;
        }

        public void Execute()
        {
            var backedUpFocus = _tomoActivityData.BackupParameters.Focus;
            _log.Developer2.Information("Execute", string.Format("Restore focus value {0}", backedUpFocus));

            // If Focus is null, GetFocus supplies the value, so SetFocus is always called, writing
            // back what the server already reports.
            _lowDoseServer.SetFocus(backedUpFocus ?? _lowDoseServer.GetFocus());
        }       
    }
}
