/*
 * STEM version of the manual centering activity. It acquires with the Search preset, reports a
 * defocus of zero, and hands each new image to the center-feature image data together with the
 * selected centering method. Preparation and finalization are forwarded to that same image data
 * object.
 */
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Manual;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using System.ComponentModel;
using System;

namespace Applications.Tomography.Tasks.Center
{
    [Description("Center Image Feature")]
    public class CenterStemImageFeatureActivity : ManualInterruptActivityBase, ICenterImageFeatureActivity
    {
        public CenterStemImageFeatureActivity(ITomoActivityData tomoActivityData, IManualInterruptTask manualInterruptTask, IPresetModeManager presetManager)
            : base(tomoActivityData, manualInterruptTask, presetManager, Resources.CenterImageFeatureImageName)
        {
            AcquisitionPreset = CommonPresetEnum.Search;
        }

        /// <summary>
        /// Must be set before an image arrives; if it is null, OnNewImageAvailable throws.
        /// </summary>
        public CenteringMethod? CenteringMethod { get; set; }

        protected override double GetDefocusValue()
        {
            // Zero regardless of preset, unlike the TEM version, which reads the Search preset's
            // defocus.
            return 0;
        }

        protected override void OnNewImageAvailable(CommunicateImageEventArgs eventData)
        {
            if (!CenteringMethod.HasValue)
            {
                throw new ArgumentNullException(nameof(CenteringMethod));
            }
            // The image, its description and the centering method are stored together, so each
            // image keeps the method chosen for it.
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
