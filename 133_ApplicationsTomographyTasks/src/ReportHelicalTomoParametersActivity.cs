/*
 * Writes the helical tomography parameters to an XML report next to the acquisition output.
 */
namespace Applications.Tomography.Tasks
{
    using System.IO;
    using Rendario.Applications.Common.Tasks;
    using Rendario.Applications.Common.Logging;
    using Applications.Tomography.Tasks.Data;

    public class ReportHelicalTomoParametersActivity : ITask
    {
        private readonly ITomoActivityData _activityData;

        public ReportHelicalTomoParametersActivity(ITomoActivityData activityData)
        {
            _activityData = activityData;
        }

        public void Execute()
        {
            // The file name is the output name plus a fixed suffix; for example output Tilt gives
            // Tilt_HelicalParameters.xml in the output file directory.
            var reportFileName =
                Path.Combine(_activityData.OutputParameters.GetFileDirectory(),
                _activityData.OutputParameters.OutputFileName + "_HelicalParameters.xml");
            _activityData.HelicalTomoParameters.ReportParameters(reportFileName);
        }
    }
}
