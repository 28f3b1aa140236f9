// Added: the activity that adds the last tilt image's metadata to the series' mdoc content, written from
// ConvertMetadataActivityBuilder and ConvertMetadataTask: the content starts anew at the first image of the series, and
// the dose before the next image is kept with the output.
using System;
using System.ComponentModel;
using Applications.Tomography.Datamodel.Mdoc;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Mdoc
{
    [Description("Convert metadata")]
    public class ConvertMetadataActivity : ITask
    {
        private readonly ITomoActivityData _activityData;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IMdocMetadataConverter _mdocMetadataConverter;

        public ConvertMetadataActivity(ITomoActivityData activityData, IStatusUpdateService statusUpdateService, IMdocMetadataConverter mdocMetadataConverter)
        {
            _activityData = activityData ?? throw new ArgumentNullException(nameof(activityData));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            _mdocMetadataConverter = mdocMetadataConverter ?? throw new ArgumentNullException(nameof(mdocMetadataConverter));
        }

        public void Execute()
        {
            var output = _activityData.OutputParameters;
            var task = new ConvertMetadataTask
            {
                LastImage = _activityData.LastTiltData.GetMainImage(_activityData.CurrentAreaIndex),
                MicroscopeSettingsService = _activityData.TomoSequencerSettings?.MicroscopeSettingsService,
                MdocMetadataConverter = _mdocMetadataConverter,
                MdocMetadata = output.MdocMetadata,
                FileDirectory = output.GetFileDirectory(),
                OutputFileNameBase = output.OutputFileNameBase,
                TiltSchemeParameters = _activityData.TiltSchemeParameters,
                PriorRecordDose = output.PriorRecordDose
            };
            task.Execute();
            output.PriorRecordDose = task.PriorRecordDose;
            _statusUpdateService.ReportMessage($"Metadata of tilt {_activityData.TiltSchemeParameters.CurrentTiltId} converted.");
        }
    }
}
