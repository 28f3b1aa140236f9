/*
 * Builds the manual centering interrupt for TEM or STEM like the general centering builder, but
 * prompts with the holder-calibration request text. Its factory is fixed in a private field rather
 * than being settable.
 */
using Applications.Tomography.Tasks.Manual;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Center
{
    public class CenterImageFeatureForHolderCalibrationActivityBuilder : InstrumentActivityBuilderBase
    {
        private readonly IManualInterruptTaskFactory _manualInterruptTaskFactory = new ManualInterruptTaskFactory();

        private ITask BuildCommonTask()
        {
            return _manualInterruptTaskFactory.CreateManualInterruptTask(TomoActivityServices, TomoActivityData, Resources.CenterImageFeatureHolderCalibrationUserRequest,
                TomoActivityData.TomoActivityCommands.CenterImageFeatureCommandData);
        }

        protected override ITask BuildTemTask()
        {
            return BuildCommonTask();
        }

        protected override ITask BuildTemActivity(ITask task)
        {
            // The as-cast passes null when the task is not a ManualTemInterruptTask.
            return new CenterTemImageFeatureActivity(TomoActivityData, task as ManualTemInterruptTask, TomoActivityServices.PresetManager);
        }

        protected override ITask BuildStemTask()
        {
            return BuildCommonTask();
        }

        protected override ITask BuildStemActivity(ITask task)
        {
            // The as-cast passes null when the task is not a ManualStemInterruptTask.
            return new CenterStemImageFeatureActivity(TomoActivityData, task as ManualStemInterruptTask, TomoActivityServices.PresetManager);
        }
    }
}
