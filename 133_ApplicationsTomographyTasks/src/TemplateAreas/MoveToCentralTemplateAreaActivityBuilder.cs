using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.TemplateAreas
{
    /// <summary>
    /// Move to central template area activity builder.
    /// </summary>
    public class MoveToCentralTemplateAreaActivityBuilder : ActivityBuilderBase
    {
        /// <summary>Creates the task <see cref="T:Rendario.Applications.Common.Tasks.ITask" /></summary>
        /// <returns>
        ///     The <see cref="T:Rendario.Applications.Common.Tasks.ITask" />
        /// </returns>
        public override ITask BuildTask()
        {
            // No base task is built; the central area is a singleton, so no data is needed.
            return null;
        }

        /// <summary>Builds the activity <see cref="T:Rendario.Applications.Common.Tasks.ITask" /></summary>
        /// <param name="task">Base task to act upon</param>
        /// <returns>A <see cref="T:Rendario.Applications.Common.Tasks.ITask" /> item</returns>
        public override ITask BuildActivity(ITask task)
        {
            // Only the status service and the low dose server are needed.
            return new MoveToCentralTemplateAreaActivity(TomoActivityServices.StatusUpdateService, TomoActivityServices.LowDoseServer);
        }
    }
}
