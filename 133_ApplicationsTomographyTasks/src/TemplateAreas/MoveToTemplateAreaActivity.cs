using System;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Util;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Applications.Tomography.Tasks.TemplateAreas
{
    /// <summary>
    /// Moves to template areas.
    /// </summary>
    public class MoveToTemplateAreaActivity : ITask
    {
        private readonly ILowDoseServer _lowDoseServer;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly ITomoActivityData _activityData;
        private readonly IBranchDataHelper _branchDataHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveToTemplateAreaActivity"/> class.
        /// </summary>
        /// <param name="activityData">The activity data.</param>
        /// <param name="statusUpdateService">The status update service.</param>
        /// <param name="branchDataHelper">Multi-Branch Data Helper</param>
        /// <param name="lowDoseServer">The low dose server.</param>
        public MoveToTemplateAreaActivity(ITomoActivityData activityData, IStatusUpdateService statusUpdateService, IBranchDataHelper branchDataHelper, ILowDoseServer lowDoseServer)
        {
            _activityData = activityData;
            _statusUpdateService = statusUpdateService;
            _branchDataHelper = branchDataHelper;
            _lowDoseServer = lowDoseServer;
        }

        /// <summary>
        /// Gets or sets the template area.
        /// </summary>
        /// <value>
        /// The template area.
        /// </value>
        public LowDoseTemplateArea? TemplateArea { get; set; }

        /// <summary>
        /// Executes the logic of the task
        /// </summary>		
        /// <exception cref="System.ArgumentNullException">
        /// TemplateArea
        /// </exception>
        public void Execute()
        {
            // TemplateArea has no default, so it must be assigned before Execute; otherwise
            // Execute throws.
            if (TemplateArea == null)
            {
                throw new ArgumentNullException(nameof(TemplateArea));
            }
            var templateAreaValue = TemplateArea.Value;

            // Index 0 always takes the first sample area for the chosen template area, unlike the
            // exposure activity, which uses AreaIndex.
            var sampleArea = _activityData.PositionData.GetSampleArea(templateAreaValue, 0);
            // The template area is resolved from the activity data and the branch data helper, so
            // it can depend on the current branch.
            var templateArea = sampleArea.GetTemplateArea(_activityData, _branchDataHelper);
            // Only a change of area is reported, and the message names the area description and
            // whether the stage or image shift is used.
            if (_lowDoseServer.SetTemplateArea(templateArea))
            {
                var statusFormat = templateArea.UseStage ? Resources.MoveToTemplateAreaActivity_MoveByStageShift : Resources.MoveToTemplateAreaActivity_MoveByImageShift;
                var statusUpdate = string.Format(statusFormat, templateAreaValue.ToDescriptionString());
                _statusUpdateService.ReportStatus(statusUpdate);
            }
            // The total shift is applied even when SetTemplateArea returned false, so the optics
            // are always brought back to the shift of the current area.
            _lowDoseServer.ApplyTotalShift();
        }
    }

    /// <summary>
    /// Move to template area activity builder.
    /// </summary>
    public class MoveToTemplateAreaActivityBuilder : ActivityBuilderBase
    {
        /// <summary>Creates the task <see cref="T:Rendario.Applications.Common.Tasks.ITask" /></summary>
        /// <returns>
        ///     The <see cref="T:Rendario.Applications.Common.Tasks.ITask" />
        /// </returns>
        public override ITask BuildTask()
        {
            // No base task is built; TemplateArea is assigned to the activity after it is built.
            return null;
        }

        /// <summary>Builds the activity <see cref="T:Rendario.Applications.Common.Tasks.ITask" /></summary>
        /// <param name="task">Base task to act upon</param>
        /// <returns>A <see cref="T:Rendario.Applications.Common.Tasks.ITask" /> item</returns>
        public override ITask BuildActivity(ITask task)
        {
            // Constructor argument order differs from the exposure activity: the status service
            // comes before the branch data helper and the low dose server.
            return new MoveToTemplateAreaActivity(TomoActivityData, TomoActivityServices.StatusUpdateService,
                TomoActivityServices.BranchDataHelper, TomoActivityServices.LowDoseServer);
        }
    }
}
