using System;
using System.Drawing;

using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Utilities;

using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;
using Rendario.Drawing;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using Applications.Tomography.BusinessLogic;
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Activity to apply the reference image shift including the helical shift
    /// along the rod direction, for helical collections
    /// </summary>
    [System.ComponentModel.Description("Apply Image Shift (helical)")]
    public class ApplyHelicalImageShiftActivity : IHelicalActivity
    {
        // Keep these as Info level, they are used within releases to evaluate extended Q2.13-39 R75-1, R74-5
        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(ApplyImageShiftActivity));

        private readonly ICalibrationService _calibrationService;

        private readonly ITomoActivityData _tomoActivityData;
        private readonly ILowDoseServer _lowDoseServer;
        private readonly IMicroscopeService _microscopeService;
        private readonly MicroscopeSettings _exposurePreset;

        public int ImageIndex { get; set; }

        public int HelicalSweepTiltAngleOffset { get; set; }

        public ApplyHelicalImageShiftActivity(
            ITomoActivityData tomoActivityData,
            ILowDoseServer lowDoseServer,
            IMicroscopeService microscopeService,
            ICalibrationService calibrationService,
            IPresetModeManager presetModeManager)
        {
            _tomoActivityData = tomoActivityData;
            _lowDoseServer = lowDoseServer;
            _microscopeService = microscopeService;
            _calibrationService = calibrationService;

            // The exposure settings are taken once, at construction, from the AreaScout preset,
            // and are used for every later image area and calibration context.
            _exposurePreset = _tomoActivityData.TomoSequencerSettings.MicroscopeSettingsService
                                               .GetSettingsForPreset(presetModeManager.GetPresetName(CommonPresetEnum.AreaScout));
        }

        private IBasicCalibration BasicCalibration => _calibrationService.BasicCalibration;

        #region Methods

        public void Execute()
        {
            // The helical offset is added to the stored exposure reference shift, and the buffer
            // is left unchanged, so repeated runs do not pile up.
            var helicalImageShiftFromAngle = CalculateReferenceShiftOffset();

            var newImageShiftOffset = new SizeD(_tomoActivityData.ExposureReferenceShiftBuffer.Width + helicalImageShiftFromAngle.Width,
                                                _tomoActivityData.ExposureReferenceShiftBuffer.Height + helicalImageShiftFromAngle.Height);

            _lowDoseServer.SetReferenceImageShift(newImageShiftOffset); // This is now the offset, not just the TEM / XY calibration

            // The reference shift is only stored by SetReferenceImageShift; ApplyTotalShift sends
            // it to the optics.
            _lowDoseServer.ApplyTotalShift();

            // Logging of these values for evaluation (removal of drift) for Q2.13-1 Acceptance build 5 and beta release
            _log.Developer2.Information(nameof(ITask.Execute), $"Reference Image shift value applied ({newImageShiftOffset.Width.ToMicrons():F4}, {newImageShiftOffset.Height.ToMicrons():F4}) µm");
        }

        /// <summary>
        /// this returns image shift calculated between the angles from reference shift
        /// The logic is that the REF_OFFSET does not contain the helical image shift
        /// or we do not collect series acquisition where the image shift is needed.
        /// The image shift in helical collections is the REF_OFFSET (IS_TIL) + helical offset
        /// </summary>
        /// <returns>image shift delta between current and start angle</returns>
        private SizeD CalculateReferenceShiftOffset()
        {
            var binnedRectangle = _exposurePreset.Acquisition.Camera.ReadoutArea;
            var binning = _exposurePreset.Acquisition.Camera.Binning;
            // The readout area is multiplied by binning to give the unbinned image size in pixels;
            // for example a 1024 x 1024 area at binning 4 gives 4096 x 4096.
            var imgArea = new SizeF(binnedRectangle.Width * binning.X, binnedRectangle.Height * binning.Y);

            var rodDirectionUnitVectorInPixels = GetRodDirectionUnitVectorInPixels();

            // The angle term grows with HelicalSweepTiltAngleOffset, and the image term moves by
            // (1 - Overlap) of a frame per ImageIndex; for example Overlap 0.2 and ImageIndex 3
            // give 2.4 frames.
            var shiftFractionBetweenAngles = (float)(HelicalSweepTiltAngleOffset * _tomoActivityData.HelicalTomoParameters.ShiftFractionBetweenAngles);
            var offsetShiftInPixels = (float)((1 - _tomoActivityData.HelicalTomoParameters.Overlap) * ImageIndex);
            // We are using only the idea of shifting the overlap  between images
            // While shifting the image between angles is used only for 90 and 180 rotation
            // In this way we can both shift on the image and on the angle together
            var xy = (Math.Abs(shiftFractionBetweenAngles) + offsetShiftInPixels)
                   * Math.Sign(_tomoActivityData.HelicalTomoParameters.ShiftFractionBetweenAngles);
            // slope of unit vector
            var k = rodDirectionUnitVectorInPixels.Height / rodDirectionUnitVectorInPixels.Width;
            //reference shift in pixels
            var size = new SizeF(xy * Math.Sign(rodDirectionUnitVectorInPixels.Width),
                                 xy * Math.Sign(rodDirectionUnitVectorInPixels.Height));

            // Scale along the dominant direction of the rod
            if (Math.Abs(rodDirectionUnitVectorInPixels.Width) > Math.Abs(rodDirectionUnitVectorInPixels.Height))
            {
                // The dominant axis is scaled by the full image length, and the other axis follows
                // the slope; for example k = 0.5 on a 4096-pixel width gives 4096 and 2048 frames
                // per unit of xy.
                size.Width *= imgArea.Width;
                size.Height *= imgArea.Width * Math.Abs(k);
            }
            else
            {
                size.Width *= imgArea.Height * Math.Abs(1 / k);
                size.Height *= imgArea.Height;
            }

            var micContext = MicroscopeImagingContext.GetContext(_exposurePreset.Optics, _exposurePreset.Acquisition);
            //Get calculation matrix for current microscope conditions
            var calculationMatrix = BasicCalibration.GetReferenceMatrix(micContext);

            //Get current xyz stage coordinates
            var stagePosition = OmpFactory.Instrument.Column.Stage.Position;
            
            // The calibration conversion is done at the current stage X and Y.
            var defaultStagePosition = new PointF((float)stagePosition.X, (float)stagePosition.Y);

            //convert delta (helicalSweep)
            var delta = BasicCalibration.ConvertVector(
                                        micContext, calculationMatrix, defaultStagePosition,
                                        CoordinateSystem.XY,
                                        CoordinateSystem.Pixel,
                                        size);

            return new SizeD(delta.Width, delta.Height);
        }

        private SizeF GetRodDirectionUnitVectorInPixels()
        {
            // The rod direction is measured with the current TEM or STEM optics, but with the
            // exposure preset's acquisition settings.
            var optics = OmpFactory.Instrument.Mode == InstrumentMode.TEM
                       ? _microscopeService.GetCurrentTemOptics()
                       : _microscopeService.GetCurrentStemOptics();

            // get the reference matrix between camera and stage
            var micContext = MicroscopeImagingContext.GetContext(optics, _exposurePreset.Acquisition);
            //Get calculation matrix for current microscope conditions
            var calculationMatrix = BasicCalibration.GetReferenceMatrix(micContext);

            //Get current xyz stage coordinates
            var stagePosition = OmpFactory.Instrument.Column.Stage.Position;

            var defaultStagePosition = new PointF((float)stagePosition.X, (float)stagePosition.Y);

            // Get rod direction to cater for different holders.
            var sizeOfRodDirectionUnitVectorInXy =
                _tomoActivityData.HelicalTomoParameters.RodDirectionHelper.GetProjectedRodDirectionReferenceVector(
                    stagePosition.A);

            //convert from environment coordinates to camera offset in camera pixels   
            var deltaInPixels = BasicCalibration.ConvertVector(
                micContext, calculationMatrix, defaultStagePosition,
                CoordinateSystem.Pixel, CoordinateSystem.XY, sizeOfRodDirectionUnitVectorInXy);

            // If the converted vector has zero length, the division gives NaN components.
            var length = Math.Sqrt(deltaInPixels.Width * deltaInPixels.Width + deltaInPixels.Height * deltaInPixels.Height);

            return new SizeF((float)(deltaInPixels.Width / length), (float)(deltaInPixels.Height / length));
        }
        #endregion
    }
}
