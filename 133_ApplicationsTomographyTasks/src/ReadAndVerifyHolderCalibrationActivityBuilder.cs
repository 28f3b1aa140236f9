/*
 * Builds the holder calibration read-and-verify task from resolved services, and wraps it in the
 * activity that feeds it shared data.
 */
namespace Applications.Tomography.Tasks
{
    using Applications.Tomography.Datamodel;
    using Applications.Tomography.Datamodel.HolderCalibration;
    using Rendario.Applications.Common.Tasks;
    using Microsoft.Practices.Unity;

    public class ReadAndVerifyHolderCalibrationActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            // The optimized position is read once here as a double, so the task compares against
            // the value current at build time.
            return new ReadAndVerifyHolderCalibrationTask(
                ServiceProvider.Resolve<IDataContractToXml<IHolderCalibration>>(),
                TomoActivityServices.StatusUpdateService,
                TomoActivityServices.DirectoryHelper,
                TomoActivityServices.HolderCalibrationNameHelper,
                TomoActivityServices.OptimizedPositionCalibration.OptimizedPosition);
        }

        public override ITask BuildActivity(ITask task)
        {
            // The as cast passes null to the activity when the given task does not implement the
            // read-and-verify interface.
            return new ReadAndVerifyHolderCalibrationActivity(TomoActivityData, task as IReadAndVerifyHolderCalibrationTask);
        }
    }
}
