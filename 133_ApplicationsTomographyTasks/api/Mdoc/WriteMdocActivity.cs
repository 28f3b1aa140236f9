// Added: the activity that writes the series' mdoc file into the output folder, written from WriteMdocActivityBuilder
// and WriteMdocTask.
using System;
using System.ComponentModel;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.Datamodel.Mdoc;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Mdoc
{
    /// <summary>
    /// Wraps one WriteMdocTask in an ITask. The task gets the metadata, folder and base name from
    /// the activity's output parameters, plus the injected writer and directory helper.
    /// </summary>
    [Description("Write mdoc")]
    public class WriteMdocActivity : ITask
    {
        private readonly ITomoActivityData _activityData;
        private readonly ITomoActivityServices _activityServices;
        private readonly IMdocWriter _mdocWriter;
        private readonly IDirectoryHelper _directoryHelper;

        public WriteMdocActivity(ITomoActivityData activityData, ITomoActivityServices activityServices, IMdocWriter mdocWriter, IDirectoryHelper directoryHelper)
        {
            _activityData = activityData ?? throw new ArgumentNullException(nameof(activityData));
            _activityServices = activityServices ?? throw new ArgumentNullException(nameof(activityServices));
            _mdocWriter = mdocWriter ?? throw new ArgumentNullException(nameof(mdocWriter));
            _directoryHelper = directoryHelper ?? throw new ArgumentNullException(nameof(directoryHelper));
        }

        /// <summary>
        /// A file that is not written is reported through the status service instead of thrown, so
        /// the steps after this one still run. Exceptions thrown inside the task still propagate.
        /// </summary>
        public void Execute()
        {
            var output = _activityData.OutputParameters;
            var task = new WriteMdocTask
            {
                MdocMetadata = output.MdocMetadata,
                FileDirectory = output.GetFileDirectory(),
                OutputFileNameBase = output.OutputFileNameBase,
                MdocWriter = _mdocWriter,
                DirectoryHelper = _directoryHelper
            };
            task.Execute();
            // The error names only the output file base name, not the full path that was tried.
            if (!task.MdocFileWrittenToSessionFolder)
            {
                _activityServices.StatusUpdateService.ReportError($"The mdoc file of {output.OutputFileNameBase} was not written.");
            }
        }
    }
}
