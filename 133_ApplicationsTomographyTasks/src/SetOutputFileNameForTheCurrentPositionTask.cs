/*
 * Computes the output file name for a position from properties the caller sets beforehand. In
 * batch mode it copies BatchPositionName into UpdatedOutputFileName. Otherwise it leaves that
 * property untouched, and it logs either outcome.
 */
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using Features = Rendario.Applications.Common.Logging.Features;

namespace Applications.Tomography.Tasks
{
    public class SetOutputFileNameForTheCurrentPositionTask : ISetOutputFileNameForTheCurrentPositionTask
    {
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks",
            typeof(SetOutputFileNameForTheCurrentPositionTask));

        public bool BatchMode { get; set; }
        public string BatchPositionName { get; set; }
        public string UpdatedOutputFileName { get; set; }

        public void Execute()
        {
            if (BatchMode)
            {
                // There is no validation, so a null or empty position name is passed through
                // unchanged.
                UpdatedOutputFileName = BatchPositionName;
                _log.Developer1.Information(nameof(Execute), "Position name updated to " + UpdatedOutputFileName + ".");
            }
            else
            {
                _log.Developer1.Information(nameof(Execute), "Position name was not updated; not in batch mode.");
            }
        }
    }
}
