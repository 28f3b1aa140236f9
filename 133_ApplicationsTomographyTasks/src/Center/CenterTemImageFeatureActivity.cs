/*
 * TEM version of the manual centering activity. It acquires with the Search preset and reports
 * that preset's stored defocus. Each new image is handed, together with the selected centering
 * method, to the center-feature image data, which is also told when the activity prepares and
 * finalizes.
 */
using System.ComponentModel;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Manual;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using System;

namespace Applications.Tomography.Tasks.Center
{
    [Description("Center Image Feature")]
    public class CenterTemImageFeatureActivity : ManualInterruptActivityBase, ICenterImageFeatureActivity
    {
        public CenterTemImageFeatureActivity(ITomoActivityData tomoActivityData, IManualInterruptTask manualInterruptTask, IPresetModeManager presetManager)
            : base(tomoActivityData, manualInterruptTask, presetManager, Resources.CenterImageFeatureImageName)
        {
            AcquisitionPreset = CommonPresetEnum.Search;
        }

        public CenteringMethod? CenteringMethod {get; set;}

        protected override double GetDefocusValue()
        {
            // AcquisitionPreset is set to Search in the constructor, so this reads the Search
            // preset's defocus unless the preset is changed later.
            var presetForExposure = PresetModeManager.GetPresetName(AcquisitionPreset);
            return TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService.GetSettingsForPreset(presetForExposure).Optics.Defocus;
        }

        protected override void OnNewImageAvailable(CommunicateImageEventArgs eventData)
        {
            // A missing method stops the image from being stored, and an ArgumentNullException is
            // raised instead.
            if (!CenteringMethod.HasValue)
            {
                throw new ArgumentNullException(nameof(CenteringMethod));
            }
            TomoActivityData.ManualInterrupts.CenterFeatureImageData.ImageData.SetData(eventData.Image, eventData.Description, CenteringMethod.Value);
        }

        protected override void TriggerPreparationEvent()
        {
            TomoActivityData.ManualInterrupts.CenterFeatureImageData.PrepareForActivity();
        }

        protected override void TriggerFinalizedEvent()
        {
            TomoActivityData.ManualInterrupts.CenterFeatureImageData.ActivityFinalized();
        }
    }
}
