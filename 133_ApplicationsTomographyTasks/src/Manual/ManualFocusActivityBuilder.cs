/*
 * Builds the manual focus step for both imaging modes. The TEM and STEM task hooks share one
 * manual interrupt task made by the factory, and the matching activity hooks wrap that task in the
 * TEM or STEM focus activity.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Manual
{
    public class ManualFocusActivityBuilder : InstrumentActivityBuilderBase
    {
        /// <summary>
        /// Settable so another factory can be supplied. The default factory picks TEM or STEM from
        /// the instrument mode at the moment it is called.
        /// </summary>
        public IManualInterruptTaskFactory ManualInterruptTaskFactory { get; set; } = new ManualInterruptTaskFactory();

        private ITask BuildCommonTask()
        {
            // The focus command data is passed as the interrupt event, so user acquisition
            // requests for manual focus reach the created task.
            return ManualInterruptTaskFactory.CreateManualInterruptTask(TomoActivityServices, TomoActivityData, Resources.ManualFocusMessage, TomoActivityData.TomoActivityCommands.ManualFocusCommandData);
        }

        protected override ITask BuildTemTask()
        {
            return BuildCommonTask();
        }

        protected override ITask BuildTemActivity(ITask task)
        {
            // The `as` cast yields null if the task is not a ManualTemInterruptTask, and the
            // activity then receives null.
            return new ManualTemFocusActivity(TomoActivityData, task as ManualTemInterruptTask, TomoActivityServices.PresetManager);
        }

        protected override ITask BuildStemTask()
        {
            return BuildCommonTask();
        }

        protected override ITask BuildStemActivity(ITask task)
        {
            return new ManualStemFocusActivity(TomoActivityData, task as ManualStemInterruptTask, TomoActivityServices.PresetManager);
        }
    }
}
