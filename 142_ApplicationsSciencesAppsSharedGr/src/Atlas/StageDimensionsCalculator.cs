namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    using System;
    using System.Drawing;

    using Applications.SciencesAppsShared.Types.Helpers;

    using Rendario.Applications.Common.CalibrationsAccess;
    using Rendario.Applications.Common.Services;
    using Rendario.SharedObjects;

    /// <summary> Performs calculations on the stage dimensions and associated image properties. </summary>
    public class StageDimensionsCalculator : IStageDimensionsCalculator
    {
        private readonly MicroscopeImagingContext imagingContext;
        private readonly PhysicalTransformation referenceTransformation;
        private readonly IBasicCalibration calibration;
        private readonly IMicroscopeService microscopeService;

        private readonly IGeometricHelper geometricHelper = new GeometricHelper();

        /// <summary> Initializes a new instance of the <see cref="StageDimensionsCalculator" /> class. </summary>
        public StageDimensionsCalculator(
            MicroscopeImagingContext context,
            PhysicalTransformation referenceTrans,
            IBasicCalibration basicCalibration,
            IMicroscopeService scopeService)
        {
            this.imagingContext = context ?? throw new ArgumentNullException(nameof(context));
            this.referenceTransformation = referenceTrans;
            this.calibration = basicCalibration ?? throw new ArgumentNullException(nameof(basicCalibration));
            this.microscopeService = scopeService ?? throw new ArgumentNullException(nameof(scopeService));
        }

        /// <summary> Gets the size that the entire stage area spans in units of the given <see cref="CoordinateSystem" />. </summary>
        public SizeF GetStageOuterFov()
        {
            double stageRange = this.GetFullReachableStageRange();
            // The stage range is treated as a square. Its rotation relative to the image widens
            // the bounding box.
            return this.geometricHelper.GetBoundingBoxSize((float)stageRange, this.GetStageToImageAngle());
        }

        /// <summary> Gets the total reachable stage range in units of the given <see cref="CoordinateSystem" />. </summary>
        public double GetFullReachableStageRange()
        {
            return this.microscopeService.GetFullReachableStageRange();
        }

        /// <summary> Gets the half reachable stage range in units of the given <see cref="CoordinateSystem" />. </summary>
        public double GetHalfReachableStageRange()
        {
            return this.GetFullReachableStageRange() * 0.5;
        }

        /// <summary> Gets the angle of the x axis of the stage coordinate system with the y axis of the image coordinate system. </summary>
        public double GetStageToImageAngle()
        {
            // calculate the angle of the stage coordinate system with the mosaic coordinate system
            // apply the transform of the current scan field to the vector [0 1]
            var vector = new PointF(0.0f, 0.0f);
            // The stage y axis is transformed at the origin. Only the direction matters here, not
            // the length.
            var angle = new SizeF(0, 1);
            SizeF transformedVector = this.calibration.ConvertVector(
                this.imagingContext,
                this.referenceTransformation,
                vector,
                CoordinateSystem.CoordinateCommonStage,
                CoordinateSystem.CoordinatePixel,
                angle);

            // compute the angle of the transformed vector with the vertical axis
            double ratio = Math.Abs(transformedVector.Height / Math.Sqrt((transformedVector.Width * transformedVector.Width)
                + (transformedVector.Height * transformedVector.Height)));

            // Take precautions so that no numbers are above 1
            ratio = Math.Min(Math.Max(-1, ratio), 1);
            // Because of the absolute value the angle is always in [0, π/2], so the sign of the
            // rotation is not kept.
            double stageAngle = Math.Acos(ratio);
            return stageAngle;
        }

        /// <summary> Gets the stage x unit vector in image coordinate system. </summary>
        /// <returns>The stage's x-axis unit vector transformed to the image coordinate system. </returns>
        public SizeF GetStageXunitVectorInImageCoordinateSystem()
        {
            return this.ConvertAndNormalizeVectorFromStageToPixelSystem(new SizeF(1.0f, 0.0f));
        }

        /// <summary> Gets the stage y unit vector in image coordinate system. </summary>
        /// <returns>The stage's y-axis unit vector transformed to the image coordinate system. </returns>
        public SizeF GetStageYunitVectorInImageCoordinateSystem()
        {
            return this.ConvertAndNormalizeVectorFromStageToPixelSystem(new SizeF(0.0f, 1.0f));
        }

        /// <summary> Determines whether the position is within range of the stage. </summary>
        /// <param name="position"> The position containing the value to be tested.</param>
        /// <returns> True if it is within range, false otherwise. </returns>
        public bool IsPositionWithinStageRange(StagePosition position)
        {
            double stageHalfRange = this.GetHalfReachableStageRange();

            // The range is a square centred on zero. For example, a range of 2 allows X and Y in
            // [-1, 1], with the edges included.
            return Math.Abs(position.X) <= stageHalfRange && Math.Abs(position.Y) <= stageHalfRange;
        }

        /// <summary>
        /// Converts and normalizes the provided vector from Stage coordinate system to Pixel coordinate system.
        /// </summary>
        /// <param name="stageVector">The stage vector.</param>
        /// <returns>The normalized stage vector converted to the Pixel coordinate system.</returns>
        private SizeF ConvertAndNormalizeVectorFromStageToPixelSystem(SizeF stageVector)
        {
            // Convert the vector stageVector from the Stage system to the Image system.
            SizeF vector = this.calibration.ConvertVector(
                this.imagingContext,
                this.referenceTransformation,
                new PointF(0.0f, 0.0f),
                CoordinateSystem.CoordinateCommonStage,
                CoordinateSystem.CoordinatePixel,
                stageVector);

            var length = (float)Math.Sqrt((vector.Width * vector.Width) + (vector.Height * vector.Height));

            // A zero-length vector means the calibration maps the stage axis to nothing, so no
            // direction can be derived.
            if (Math.Abs(length) <= float.Epsilon)
            {
                throw new DivideByZeroException("Cannot normalize vector with length zero");
            }

            return new SizeF(vector.Width / length, vector.Height / length);
        }
    }
}
