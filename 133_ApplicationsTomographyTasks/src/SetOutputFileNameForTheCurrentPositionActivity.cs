/*
 * Renames the session output file after the current batch position when batch mode is on. Execute
 * works in three steps. It copies the batch flag and the current position name into the task, runs
 * the task, then copies UpdatedOutputFileName back into OutputParameters.OutputFileName, but only
 * in batch mode. Outside batch mode OutputFileName stays as it was.
 */
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using Features = Rendario.Applications.Common.Logging.Features;
using System.ComponentModel;

namespace Applications.Tomography.Tasks
{
    [Description("Set Output File Name For The Current Position")]
    public class SetOutputFileNameForTheCurrentPositionActivity : ITask
    {
        private readonly ITomoActivityData _tomoActivityData;
        private readonly ISetOutputFileNameForTheCurrentPositionTask _setOutputFileNameForTheCurrentPositionTask;

        public SetOutputFileNameForTheCurrentPositionActivity(ITomoActivityData tomoActivityData, ISetOutputFileNameForTheCurrentPositionTask setOutputFileNameForTheCurrentPositionTask)
        {
            _tomoActivityData = tomoActivityData;
            _setOutputFileNameForTheCurrentPositionTask = setOutputFileNameForTheCurrentPositionTask;
        }

        public void Execute()
        {
            // The order matters because the task reads the values PrepareTask sets, and
            // CompleteTask reads the value the task produces.
            PrepareTask();
            _setOutputFileNameForTheCurrentPositionTask.Execute();
            CompleteTask();
        }

        private void PrepareTask()
        {
            _setOutputFileNameForTheCurrentPositionTask.BatchMode = _tomoActivityData.SessionParameters.BatchMode;
            // CurrentBatchPosition is read even outside batch mode, so it must be non-null
            // whenever this activity runs.
            _setOutputFileNameForTheCurrentPositionTask.BatchPositionName = _tomoActivityData.BatchParameters.CurrentBatchPosition.Name;
        }

        private void CompleteTask()
        {
            // Outside batch mode the task leaves UpdatedOutputFileName untouched, so the result
            // is copied back only in batch mode.
            if (_tomoActivityData.SessionParameters.BatchMode)
            {
                _tomoActivityData.OutputParameters.OutputFileName = _setOutputFileNameForTheCurrentPositionTask.UpdatedOutputFileName;
            }
        }
    }
}
