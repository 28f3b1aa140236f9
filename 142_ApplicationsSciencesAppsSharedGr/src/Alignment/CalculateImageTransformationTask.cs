using System;
using System.Drawing;
using Applications.SciencesAppsShared.Tasks;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;
using Applications.SciencesAppsShared.Types.Extensions;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    /// <summary>
    /// Calculates the transformation from the first to the second image. The transformation represents
    /// the sample movement since acquisition of the first image. Positive translation values mean that
    /// the sample moved in this direction.
    /// </summary>
    public class CalculateImageTransformationTask : ICalculateImageTransformationTask
    {
        /// <summary>
        /// Throw away results where rotation is greater than this value 
        /// </summary>
        private const double MaximumAllowedRotation = 30.0;

        /// <summary>
        /// Throw away values with confidence less than this value
        /// </summary>
        private const double MinimumConfidence = 0.8;
        private static readonly ILogMessage _log = new LogMessage("SciencesAppsShared.Tasks", typeof(CalculateImageTransformationTask));

        private IMeasureTransformationTask MeasureTransformationTask { get; }
        private ICalibrationService CalibrationService { get; }
        private IMicroscopeImagingContextProxy MicroscopeImagingContextProxy { get; }


        /// <summary>
        /// Resulting transformation
        /// </summary>
        public IAlignmentTransformation AtlasTransformation { get; private set; }

        /// <summary>
        /// Indicates if transformation result is reliable
        /// </summary>
        public bool IsReliable { get; private set; }

        /// <summary>
        /// Reference image. Usually the tile image.
        /// </summary>
        public MicroscopeImage ReferenceImage { get; set; }

        /// <summary>
        /// Transformed image. Usually the image of the current position of the sample.
        /// </summary>
        public MicroscopeImage TransformedImage { get; set; }

        /// <summary>
        /// Desired optics of transformed image
        /// </summary>
        public Optics Optics { get; set; }
        /// <summary>
        /// Desired acquisition of transformed image
        /// </summary>
        public Acquisition Acquisition { get; set; }

        /// <summary>
        /// Image shift and stage position doesn't need to relate to the same point when
        /// rotation occurs. For the first alignment it is key that this is taken into account
        /// because high magnification images are used and the difference in these two points
        /// may be relatively large in this case.
        /// But for later alignment corrections (using low magnification images) this correction
        /// is not necessary and therefore the induced translation is ignored. This also has
        /// the benefit that this position will not drift away further and further and in the end
        /// we can't acquire an image at all anymore because it would be out of bounds.
        /// </summary>
        public bool IgnoreRotationInducedTranslation { get; set; }

        public CalculateImageTransformationTask(IMeasureTransformationTask measureTransformationTask,
                                                ICalibrationService calibrationService,
                                                IMicroscopeImagingContextProxy microscopeImagingContextProxy)
        {
            // The three services are stored and used only by Execute; a null argument fails here
            // rather than midway through a measurement.
            MeasureTransformationTask = measureTransformationTask ?? throw new ArgumentNullException(nameof(measureTransformationTask));
            CalibrationService = calibrationService ?? throw new ArgumentNullException(nameof(calibrationService));
            MicroscopeImagingContextProxy = microscopeImagingContextProxy ?? throw new ArgumentNullException(nameof(microscopeImagingContextProxy));
            
            // Don't consider huge rotations
            measureTransformationTask.MaximumAllowedRotation = MaximumAllowedRotation;
        }

        /// <summary>
        /// Calculates the transformation from the refernce image to the moved image.
        /// </summary>
        public void Execute()
        {
            // Both images must carry raw pixel data; MicroscopeData of the reference image is also
            // read further down without a check.
            if (ReferenceImage?.RawImage == null || TransformedImage?.RawImage == null)
                throw new TaskFailedException("Invalid input");

            // Calculate raw image transformation
            MeasureTransformationTask.ReferenceImage = ReferenceImage.RawImage;
            MeasureTransformationTask.RotatedImage = TransformedImage.RawImage;
            MeasureTransformationTask.Execute();
            // Rotation is passed to Math.Cos and Math.Sin below, so it is taken as radians;
            // ToDegrees is used only for the log line.
            var rotation = MeasureTransformationTask.Rotation;
            var imageShift = MeasureTransformationTask.Shift;
            _log.Developer2.Information($"Measured rotation: {rotation.ToDegrees()} °");
            _log.Developer2.Information($"Measured shift: ({imageShift.Width}, {imageShift.Height}) px");
            _log.Developer2.Information($"Measured confidence: {MeasureTransformationTask.Confidence}");


            // Convert image shift to real world shift
            var microscopeImagingContext = MicroscopeImagingContextProxy.GetContext(Optics, Acquisition);
            // The same imaging context and reference matrix feed every conversion below, so all
            // vectors end up in the Reference coordinate system of the given Optics and
            // Acquisition.
            var referenceMatrix = CalibrationService.BasicCalibration.GetReferenceMatrix(microscopeImagingContext);
            var stagePosition = new PointF((float)ReferenceImage.MicroscopeData.Stage.Position.X,
                (float)ReferenceImage.MicroscopeData.Stage.Position.Y);

            // Reliability depends only on the confidence of the measurement; the transformation is
            // still computed and stored when the confidence is below 0.8.
            IsReliable = MeasureTransformationTask.Confidence >= MinimumConfidence;

            //Apply binning correction
            imageShift.Width *= Acquisition.Camera.Binning.X;
            // Shift is measured on the binned image; multiplying by the binning gives unbinned
            // camera pixels. Example: 12 px measured with binning 2 becomes 24 px.
            imageShift.Height *= Acquisition.Camera.Binning.Y;
            _log.Developer2.Information($"Measured shift after binning correction: ({imageShift.Width}, {imageShift.Height}) px");

            // The null position argument converts the shift as a pure vector, without any stage
            // position dependence.
            var translation = CalibrationService.BasicCalibration.ConvertVector(microscopeImagingContext, referenceMatrix,
                null,
                CoordinateSystem.Image,
                CoordinateSystem.Reference,
                imageShift);

            _log.Developer2.Information($"Measured shift: ({translation.Width}, {translation.Height}) m");
            if (!IgnoreRotationInducedTranslation)
            {
                // translation of reference image position relative to rotation center
                var referenceTileOffsetFromRotationCenter = CalibrationService.BasicCalibration.ConvertVector(
                    microscopeImagingContext, referenceMatrix,
                    PointF.Empty,
                    CoordinateSystem.LinearizedStage,
                    CoordinateSystem.Reference,
                    new SizeF(stagePosition.X, stagePosition.Y));
                _log.Developer2.Information($"Reference tile position: ({ToMicro(referenceTileOffsetFromRotationCenter.Width)}, {ToMicro(referenceTileOffsetFromRotationCenter.Height)}) um");

                // The rotation measured in the image turns around the stage rotation center, not
                // around the tile. The tile offset minus its rotated copy is the extra shift this
                // causes. Example: an offset (100, 0) rotated by 90° gives (0, 100), so the
                // correction is (100, -100).
                var referenceTileOffsetAfterRotation = referenceTileOffsetFromRotationCenter - ApplyRotation(referenceTileOffsetFromRotationCenter, rotation);
                // The correction is computed at position zero and then re-expressed at the
                // reference stage position, so that it matches the frame of translation.
                referenceTileOffsetAfterRotation = CalibrationService.BasicCalibration.ConvertReferenceFromDifferentPosition(microscopeImagingContext, referenceMatrix, referenceTileOffsetAfterRotation, PointF.Empty, stagePosition);

                // Note:
                // translation does not take the actual stage position into acocunt and therefore it is based
                // on the wrong rotation center. To correct it we add the difference between the actual rotation center
                // and the desired (incorrect) rotation center.
                translation.Width += referenceTileOffsetAfterRotation.Width;
                translation.Height += referenceTileOffsetAfterRotation.Height;

                // A nonzero objective image shift moves the imaged point away from the stage
                // point. That offset also turns with the sample and needs the same
                // center-minus-rotated correction.
                var imageShift_m = CalibrationService.BasicCalibration.ConvertVector(microscopeImagingContext, referenceMatrix,
                    null,
                    CoordinateSystem.ObjectiveImageShift,
                    CoordinateSystem.Reference,
                    new SizeF((float)Optics.ImageShift.X, (float)Optics.ImageShift.Y));
                _log.Developer2.Information($"Reference tile image shift correction: ({ToMicro(imageShift_m.Width)}, {ToMicro(imageShift_m.Height)}) um");
                // Correct for image shift rotation point
                var imageShiftRotationCorrection = imageShift_m - ApplyRotation(imageShift_m, rotation);
                translation.Width += imageShiftRotationCorrection.Width;
                translation.Height += imageShiftRotationCorrection.Height;

                _log.Developer2.Information($"Shift after rotation point correction: ({ToMicro(translation.Width)}, {ToMicro(translation.Height)}) um");
            }
            else
                _log.Developer2.Information("Translation inducted by rotation ignored.");

            // Apply linear stage move difference
            translation = CalibrationService.BasicCalibration.ConvertReferenceFromDifferentPosition(microscopeImagingContext, referenceMatrix, translation, stagePosition, PointF.Empty);

            // Final transformation
            AtlasTransformation = new AlignmentTransformation(rotation, translation, Optics, Acquisition);
        }

        private double ToMicro(double value)
        {
            // Converts metres to micrometres for logging only; 1e-6 m gives 1 µm.
            return value * 1000 * 1000;
        }

        /// <summary>
        /// Standard counter-clockwise 2D rotation of a vector by an angle in radians.
        /// </summary>
        private SizeF ApplyRotation(SizeF vector, double angle)
        {
            var cos = Math.Cos(angle);
            var sin = Math.Sin(angle);
            var x = cos * vector.Width - sin * vector.Height;
            var y = sin * vector.Width + cos * vector.Height;
            return new SizeF((float)x, (float)y);
        }
    }
}
