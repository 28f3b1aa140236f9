// Added: the acquisition of the image of one tilt of a series, written from its base and from the activities that read
// the image from the last tilt's data (metadata conversion, saving): the image is acquired with the defocus of its optics
// preset (the exposure preset unless the recipe sets another) and kept as the image of its area at this tilt, with the
// storage parameters that name its file (the area's name, image number, tilt angle in degrees, date and time: the rule of
// ImageStorageParametersFactory.GetFileNamePrefix, which stays out of the build with the DMP registration of the images).
using System;
using System.ComponentModel;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Util;
using Rendario.Applications.Common.Omp.Interface;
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
            var areaIndex = AreaIndex ?? 0;
            var lastTiltData = TomoActivityData.LastTiltData;
            lastTiltData.SetImageData(areaIndex, _acquireImageTask.Image);
            lastTiltData.SetImageStorageParameters(areaIndex, new ImageStorageParameters(TomoActivityData.OutputParameters.GetSessionNameForOffload(),
                GetFileNamePrefix(lastTiltData.GetFullPositionName(areaIndex)), ImageFileFormat.Mrc, DoseFractionationOutputFormat.None));
        }

        private string GetFileNamePrefix(string positionName)
        {
            var tiltScheme = TomoActivityData.TiltSchemeParameters;
            return $"{positionName}_{tiltScheme.CurrentTiltId:000}_{tiltScheme.CurrentTiltAngle:###0.00}_{DateTime.Now:yyyyMMdd_HHmmss}";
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
                TomoActivityServices.AcquireImageWithDefocusHelper, task as IAcquireImageTask);
        }
    }
}
