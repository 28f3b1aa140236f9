using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Util;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;


namespace Applications.Tomography.Tasks.TemplateAreas
{
    /// <summary>
    /// Moves to exposure area activity.
    /// </summary>
    public class MoveToExposureAreaActivity : IActivityOverArea
    {
        private readonly ITomoActivityData _activityData;
        private readonly ILowDoseServer _lowDoseServer;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IBranchDataHelper _branchDataHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveToExposureAreaActivity" /> class.
        /// </summary>
        /// <param name="activityData">The activity data.</param>
        /// <param name="lowDoseServer">The low dose server.</param>
        /// <param name="statusUpdateService">The status update service.</param>
        /// <param name="branchDataHelper"></param>
        public MoveToExposureAreaActivity(ITomoActivityData activityData, 
            ILowDoseServer lowDoseServer, 
            IStatusUpdateService statusUpdateService,
            IBranchDataHelper branchDataHelper)
        {
            _activityData = activityData;
            _lowDoseServer = lowDoseServer;
            _statusUpdateService = statusUpdateService;
            _branchDataHelper = branchDataHelper;
        }

        /// <summary>
        /// Gets or sets the area index.
        /// </summary>
        /// <value>
        /// The area index.
        /// </value>
        public int AreaIndex { get; set; }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public void Execute()
        {
            // AreaIndex selects among the high resolution sample areas of the current position;
            // the caller sets it before Execute.
            var sampleArea = _activityData.PositionData.GetSampleArea(LowDoseTemplateArea.HighResolution, AreaIndex);
            var templateArea = GetTemplateArea(sampleArea);
            // The result of SetTemplateArea is ignored here, so the shift and status report always
            // follow.
            _lowDoseServer.SetTemplateArea(templateArea);
            _lowDoseServer.ApplyTotalShift();

            // The message wording depends on whether the move uses the stage or image shift; the
            // coordinates are reported in microns.
            var statusFormat = templateArea.UseStage ? Resources.MoveToCustomTemplateAreaActivity_MoveByStageShift : Resources.MoveToCustomTemplateAreaActivity_MoveByImageShift;
            var statusUpdate = string.Format(statusFormat,
                templateArea.Position.X.ToMicrons(),
                templateArea.Position.Y.ToMicrons());
            _statusUpdateService.ReportStatus(statusUpdate);
        }

        /// <summary>
        /// This is virtual so subclasses can supply a different template area for the same sample
        /// area.
        /// </summary>
        protected virtual ITemplateArea GetTemplateArea(ISampleArea sampleArea)
        {
            return sampleArea.GetTemplateArea(_activityData, _branchDataHelper);
        }
    }
}
