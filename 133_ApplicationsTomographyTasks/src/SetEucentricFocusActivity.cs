/*
 * Logs a message and then asks the low-dose server to set focus to 0, which the message calls
 * eucentric focus.
 */
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using Features = Rendario.Applications.Common.Logging.Features;
using System.ComponentModel;

namespace Applications.Tomography.Tasks
{
    [Description("Set Eucentric Focus")]
    public class SetEucentricFocusActivity : ITask
    {
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks",
            typeof(SetEucentricFocusActivity));

        private readonly ILowDoseServer _lowDoseServer;

        public SetEucentricFocusActivity(ILowDoseServer lowDoseServer)
        {
            _lowDoseServer = lowDoseServer;
        }

        public void Execute()
        {
            _log.Developer1.Information(nameof(Execute), "Setting focus to eucentric focus.");
            // The activity has no parameters, so every run passes the same value of 0.
            _lowDoseServer.SetFocus(0);
        }
    }
}
