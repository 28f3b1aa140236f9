using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.TemplateAreas
{
    /// <summary>
    /// Move to exposure area activity builder.
    /// </summary>
    public class MoveToExposureAreaActivityBuilder : ActivityBuilderBase
    {
        /// <summary>Creates the task <see cref="T:Rendario.Applications.Common.Tasks.ITask" /></summary>
        /// <returns>
        ///     The <see cref="T:Rendario.Applications.Common.Tasks.ITask" />
        /// </returns>
        public override ITask BuildTask()
        {
            // No base task is built; the activity is configured through AreaIndex after it is
            // built.
            return null;
        }

        /// <summary>Builds the activity <see cref="T:Rendario.Applications.Common.Tasks.ITask" /></summary>
        /// <param name="task">Base task to act upon</param>
        /// <returns>A <see cref="T:Rendario.Applications.Common.Tasks.ITask" /> item</returns>
        public override ITask BuildActivity(ITask task)
        {
            // The branch data helper is passed on so the template area can depend on the current
            // branch.
            return new MoveToExposureAreaActivity(TomoActivityData, TomoActivityServices.LowDoseServer,
                TomoActivityServices.StatusUpdateService, TomoActivityServices.BranchDataHelper);
        }
    }
}
