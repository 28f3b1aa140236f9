using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Applications.Tomography.Tasks.TileSet
{
    /// <summary>
    /// Access automatic avoid vibration activity builder
    /// </summary>
    /// <seealso cref="ActivityBuilderBase" />
    public class AccessAutomaticAvoidVibrationsActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        ///     Creates the task <see cref="ITask"/>
        /// </summary>
        /// <returns>The <see cref="ITask"/></returns>
        public override ITask BuildTask()
        {
            return null;
        }

        /// <summary>
        ///     Builds the activity <see cref="ITask"/>
        /// </summary>
        /// <param name="task">Base task to act upon</param>
        /// <returns>A <see cref="ITask"/> item</returns>
        public override ITask BuildActivity(ITask task)
        {
            // Only the microscope service is needed; the activity starts with no stored value.
            return new AccessAutomaticAvoidVibrationsActivity(TomoActivityServices.MicroscopeService);
        }
    }
}
