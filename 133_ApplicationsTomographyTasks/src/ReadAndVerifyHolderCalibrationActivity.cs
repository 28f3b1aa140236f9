/*
 * Runs a holder calibration read-and-verify task against the shared tomography activity data.
 * Execute copies the tilt scheme, the holder calibration parameters and the holder predictions
 * into the task, runs it, then writes the verified calibration data back onto the shared
 * predictions.
 */
namespace Applications.Tomography.Tasks
{
    using System.ComponentModel;
    using Rendario.Applications.Common.Tasks;
    using Rendario.Applications.Common.Logging;
    using Applications.Tomography.Datamodel;
    using Microsoft.Practices.Unity;

    using Applications.Tomography.Tasks.Data;
    using Applications.Tomography.Datamodel.HolderCalibration;

    [Description("Read and verify holder calibration")]
    public class ReadAndVerifyHolderCalibrationActivity : ITask
    {
        private readonly ITomoActivityData _activityData;
        private readonly IReadAndVerifyHolderCalibrationTask _readAndVerifyHolderCalibrationTask;

        public ReadAndVerifyHolderCalibrationActivity(ITomoActivityData activityData, IReadAndVerifyHolderCalibrationTask readAndVerifyHolderCalibrationTask)
        {
            _activityData = activityData;
            _readAndVerifyHolderCalibrationTask = readAndVerifyHolderCalibrationTask;
        }

        public void Execute()
        {
            // Inputs must be set before the task runs, because the task reads the tilt scheme and
            // file parameters during its own Execute.
            PrepareTask();

            _readAndVerifyHolderCalibrationTask.Execute();

            // Reached only if the task returns normally; an exception from the task leaves the
            // stored calibration data unchanged.
            StoreHolderCalibrationData();
        }

        private void PrepareTask()
        {
            _readAndVerifyHolderCalibrationTask.TiltSchemeParameters = _activityData.TiltSchemeParameters;
            _readAndVerifyHolderCalibrationTask.HolderCalibrationParameters = _activityData.HolderCalibrationParameters;
            _readAndVerifyHolderCalibrationTask.HolderPrediction = _activityData.CorrectionParameters.HolderPredictions;
        }

        private void StoreHolderCalibrationData()
        {
            // The predictions object written here is the same one handed to the task in
            // PrepareTask.
            _activityData.CorrectionParameters.HolderPredictions.HolderCalibrationData = _readAndVerifyHolderCalibrationTask.HolderCalibrationData;
        }
    }
}
