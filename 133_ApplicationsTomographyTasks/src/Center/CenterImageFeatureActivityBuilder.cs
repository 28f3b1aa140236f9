/*
 * Builds the manual centering interrupt for TEM or STEM. Both modes use the same manual interrupt
 * task, prompted with the center-image-feature request text and the center-feature command data,
 * and they differ only in the activity that wraps the task.
 */
using Applications.Tomography.Tasks.Manual;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Center
{
    public class CenterImageFeatureActivityBuilder : InstrumentActivityBuilderBase
    {
        /// <summary>
        /// Settable so another factory can be supplied; it defaults to ManualInterruptTaskFactory.
        /// </summary>
        public IManualInterruptTaskFactory ManualInterruptTaskFactory { get; set; } = new ManualInterruptTaskFactory();

        private ITask BuildCommonTask()
        {
            return ManualInterruptTaskFactory.CreateManualInterruptTask(TomoActivityServices, TomoActivityData, Resources.CenterImageFeatureUserRequest,
                TomoActivityData.TomoActivityCommands.CenterImageFeatureCommandData);
        }

        protected override ITask BuildTemTask()
        {
            return BuildCommonTask();
        }

        protected override ITask BuildTemActivity(ITask task)
        {
            // The task is cast with as, so a task that is not a ManualTemInterruptTask reaches the
            // activity as null.
            return new CenterTemImageFeatureActivity(TomoActivityData, task as ManualTemInterruptTask, TomoActivityServices.PresetManager);
        }

        protected override ITask BuildStemTask()
        {
            return BuildCommonTask();
        }

        protected override ITask BuildStemActivity(ITask task)
        {
            return new CenterStemImageFeatureActivity(TomoActivityData, task as ManualStemInterruptTask, TomoActivityServices.PresetManager);
        }
    }
}
