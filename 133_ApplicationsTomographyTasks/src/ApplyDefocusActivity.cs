/*
 * Applies a stored defocus for the current tilt. The angle-to-defocus table and the current tilt
 * angle are handed to a closest-angle search task, and the defocus stored under the angle it
 * returns is sent to the low dose server. Prepare, search and complete must run in that order,
 * because CompleteTask reads the task's ClosestAngle result.
 */
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Tasks.Data;

using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Logging;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Activity to extract approximated value of de focus for the
    /// current tilt angle
    /// </summary>
    [System.ComponentModel.Description("Apply Defocus")]
    public class ApplyDefocusActivity : ITask
    {
        // Keep these as Info level, they are used within releases to evaluate extended Q2.13-39 R75-1, R74-5
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(ApplyDefocusActivity));

        private readonly ITomoActivityData _tomoActivityData;
        private readonly ILowDoseServer _lowDoseServer;
        private readonly IFindClosestAngleInDictionaryTask<double> _findClosestAngleInDictionaryTask;

        public ApplyDefocusActivity(ITomoActivityData tomoActivityData,
                                                    IFindClosestAngleInDictionaryTask<double> findClosestAngleInDictionaryTask,
                                                    ILowDoseServer lowDoseServer)
        {
            _tomoActivityData = tomoActivityData;
            _findClosestAngleInDictionaryTask = findClosestAngleInDictionaryTask;
            _lowDoseServer = lowDoseServer;
        }

        public void Execute()
        {
            PrepareTask();

            _findClosestAngleInDictionaryTask.Execute();

            CompleteTask();
        }

        private void PrepareTask()
        {
            // Both inputs are re-read on every Execute, so a changed tilt angle or table is picked
            // up at each step.
            _findClosestAngleInDictionaryTask.CurrentAngle = _tomoActivityData.TiltSchemeParameters.CurrentTiltAngle;
            _findClosestAngleInDictionaryTask.DictionaryWithAngles = _tomoActivityData.FocusData.AngleToDefocusDictionary;
        }

        private void CompleteTask()
        {
            var closestAngle = _findClosestAngleInDictionaryTask.ClosestAngle;
            // The lookup uses the same dictionary that was given to the search task, so
            // ClosestAngle must be one of its keys; otherwise the indexer throws
            // KeyNotFoundException. For example, if the search returns key 0 for a current angle
            // of 2°, the defocus stored under 0 is applied.
            var defocusValue = _tomoActivityData.FocusData.AngleToDefocusDictionary[closestAngle];

            _log.Developer2.Information(nameof(CompleteTask), $"{_tomoActivityData.FocusData}");
            _log.Developer2.Information(nameof(CompleteTask), $"Current angle {_tomoActivityData.TiltSchemeParameters.CurrentTiltAngle:F2}°" +
                                                         $" is matched with the angle stored {closestAngle}°" +
                                                         $" with its defocus value {defocusValue}");

            _lowDoseServer.SetDefocus(defocusValue);

            _log.Developer1.Information(nameof(ITask.Execute), $"Defocus value applied {defocusValue}");
        }
    }
}
