/*
 * Builds the holder calibration save activity for TEM or STEM. Both modes get the same kind of
 * save task, built by BuildSharedTask, and the two activities differ only in the magnification
 * reader passed in.
 */
using Applications.Tomography.Datamodel.Serialization;
using Applications.Tomography.Datamodel.HolderCalibration;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class SaveHolderCalibrationActivityBuilder : InstrumentActivityBuilderBase
    {
        /// <summary>
        /// Each call creates a new serializer with its own tilt angle sorter, so tasks built here
        /// share no serializer state.
        /// </summary>
        public ITask BuildSharedTask()
        {
            var tiltAngleSorter = new TiltAngleSorter();
            var holderCalibrationSerializer = new HolderCalibrationSerializer(tiltAngleSorter);
            return new SaveHolderCalibrationTask(holderCalibrationSerializer);
        }

        protected override ITask BuildTemTask()
        {
            return BuildSharedTask();
        }

        protected override ITask BuildTemActivity(ITask task)
        {
            // The task is cast to the concrete SaveHolderCalibrationTask, so a task of any other
            // type would arrive as null.
            return new SaveHolderCalibrationActivity(TomoActivityData, task as SaveHolderCalibrationTask,
                TomoActivityServices.OptimizedPositionCalibration, SaveHolderCalibrationActivity.GetTemMagnification);
        }

        protected override ITask BuildStemTask()
        {
            return BuildSharedTask();
        }

        protected override ITask BuildStemActivity(ITask task)
        {
            return new SaveHolderCalibrationActivity(TomoActivityData, task as SaveHolderCalibrationTask,
                TomoActivityServices.OptimizedPositionCalibration, SaveHolderCalibrationActivity.GetStemMagnification);
        }
    }
}
