// Added: the acquisition of the image of one tilt of a series, written from its base and from the activities that read
// the image from the last tilt's data (metadata conversion, saving): the image is acquired with the defocus of its optics
// preset (the exposure preset unless the recipe sets another) and kept as the image of its area at this tilt.
using System.ComponentModel;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Util;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.AcquireImage
{
    [Description("Acquire Tilt Image")]
    public class AcquireTiltImageActivity : AcquireTemImageActivityBase, IAcquireAreaImageActivity
    {
        private readonly IAcquireImageTask _acquireImageTask;

        public AcquireTiltImageActivity(ITomoActivityData tomoActivityData, IStatusUpdateService statusUpdateService,
            IMicroscopeConfigRepository microscopeConfigRepository, IPresetModeManager presetModeManager,
            IAcquireImageWithDefocusHelper acquireImageWithDefocusHelper, IAcquireImageTask acquireImageTask)
            : base(tomoActivityData, statusUpdateService, microscopeConfigRepository, presetModeManager, acquireImageWithDefocusHelper)
        {
            _acquireImageTask = acquireImageTask;
            OpticsPreset = CommonPresetEnum.Exposure;
        }

        public int? AreaIndex { get; set; }

        public override void Execute()
        {
            StatusUpdateService.ReportStatus($"Acquiring image at {TomoActivityData.TiltSchemeParameters.CurrentTiltAngle:F2}°.");
            AcquireImageWithDefocusHelper.SetDefocusAndAcquire(_acquireImageTask, GetImageDefocusValue(), GetAppliedDefocusValue(), true);
            TomoActivityData.LastTiltData.SetImageData(AreaIndex ?? 0, _acquireImageTask.Image);
        }
    }

    public class AcquireTiltImageActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new AcquireImageTask();
        }

        public override ITask BuildActivity(ITask task)
        {
            return new AcquireTiltImageActivity(TomoActivityData, TomoActivityServices.StatusUpdateService,
                TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService, TomoActivityServices.PresetManager,
                new AcquireImageWithDefocusHelper(TomoActivityServices.HealthMonitorTomographyEvents), task as IAcquireImageTask);
        }
    }
}
