using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Applications.Tomography.Tasks.TemplateAreas
{
    /// <summary>
    /// Moves to central template area activity.
    /// </summary>
    public class MoveToCentralTemplateAreaActivity : ITask
    {
        private readonly ILowDoseServer _lowDoseServer;
        private readonly IStatusUpdateService _statusUpdateService;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MoveToCentralTemplateAreaActivity"/> class.
        /// </summary>
        /// <param name="statusUpdateService">The status update service.</param>
        /// <param name="lowDoseServer">The low dose server.</param>
        public MoveToCentralTemplateAreaActivity(IStatusUpdateService statusUpdateService, ILowDoseServer lowDoseServer)
        {
            _statusUpdateService = statusUpdateService;
            _lowDoseServer = lowDoseServer;
        }

        /// <summary>
        /// Executes the logic of the task
        /// </summary>		
        public void Execute()
        {
            var templateArea = CentralTemplateArea.Instance;
            // The status is reported only when SetTemplateArea returns true, which presumably
            // means the area actually changed.
            if (_lowDoseServer.SetTemplateArea(templateArea))
            {
                var statusFormat = Resources.MoveToTemplateAreaActivity_MoveByImageShift;
                var statusUpdate = string.Format(statusFormat, LowDoseTemplateArea.Central.ToDescriptionString());
                _statusUpdateService.ReportStatus(statusUpdate);
            }
            // The total shift is applied whether or not the template area changed.
            _lowDoseServer.ApplyTotalShift();
        }
    }
}
