using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Media;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using Rendario.Applications.Common.Types;
using Rendario.Common.Types;
using Rendario.SharedObjects;
using CalibrationType = CalGetterRCW.CalibrationTypes;
using CalibrationStatus = CalGetterRCW.CalibrationStatus;
using LensSeriesType = CalGetterRCW.LensSeriesTypes;
using LorentzType = CalGetterRCW.LorentzTypes;
using ModeType = CalGetterRCW.ModeTypes;
using CalGetterBasicTransformTypes = CalGetterRCW.BasicTransformTypes;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Implementation of IBasicCalibration. Provides methods to perform and query basic calibrations.
    /// </summary>
    public sealed class BasicCalibration : IBasicCalibration
    {
        private readonly IServerCalibrations _serverCalibrations;
        private readonly ICameraCalibration _cameraCalibration;

        /// <summary>
        /// Default value to be used for the radius of the stage pivot point.
        /// </summary>
        public const double StagePivotRadiusDefault = 0.035;

        internal BasicCalibration(IServerCalibrations serverCalibrations, ICameraCalibration cameraCalibration)
        {
            // Both dependencies are required. A null one fails at construction rather than at
            // first use.
            _serverCalibrations = serverCalibrations ?? throw new CalibrationsAccessException("Cannot get access to IServerCalibrations");
            _cameraCalibration = cameraCalibration ?? throw new CalibrationsAccessException("Cannot get access to ICameraCalibration");
        }

        /// <summary>
        /// Callback to get a reference matrix.
        /// </summary>
        /// <param name="context">Microscopy imaging context.</param>
        /// <returns>reference matrix in physical units.</returns>
        public PhysicalTransformation GetReferenceMatrix(MicroscopeImagingContext context)
        {
            try
            {
                Matrix temp;
                // A null context gives the uncalibrated matrix, so ConvertAngle and
                // GetFastScanDirectionHorizontal accept null.
                if (context is null)
                {
                    // Get uncalibrated reference matrix
                    temp = _serverCalibrations.GetReferenceMatrix();
                }
                else
                {
                    // The matching magnification entry supplies the nominal value passed to the
                    // server along with the index.
                    var nominalMagnification = _cameraCalibration.GetCalibratedMagnifications(context)
                        .FindOrNonNullDefault(cm => cm.Index == context.MagnificationIndex); 
                    Log.WriteCameraNameIfEmpty(context.CameraName, nameof(GetReferenceMatrix));
                    temp = _serverCalibrations.GetReferenceMatrixOnCamera(
                        context.CameraName,
                        Conversions.CalGetterModeType(context),
                        context.MagnificationIndex,
                        nominalMagnification.NominalValue,
                        Conversions.ConvertEnum(context.LensSeries),
                        Conversions.ConvertEnum(context.LorentzMode),
                        (int)(context.HighTension / 1000));
                }
                // The server matrix is transposed and its second column negated. Server (M11, M12,
                // M21, M22) = (1, 2, 3, 4) becomes (1, -3, 2, -4). ToCalGetterConventionMatrix
                // undoes exactly this, so the server always gets its own layout back.
                return new PhysicalTransformation(
                    new Matrix(temp.M11, -temp.M21, temp.M12, -temp.M22, temp.OffsetX, temp.OffsetY),
                    Unit.Meter
                );
            }
            catch (COMException exception)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the reference matrix", exception);
            }
        }

        /// <summary>
        /// Calculates the stage position from a given image position.
        /// </summary>
        /// <param name="image">Image from which to derive the stage position.</param>
        /// <param name="pixPos">Pixel position, relative to the upper left corner.</param>
        /// <returns>stage position</returns>
        public StagePosition GetStagePosition(MicroscopeImage image, Point pixPos)
        {
            return GetStagePosition(image, new PointF(pixPos.X, pixPos.Y));
        }

        /// <summary>
        /// Calculates the stage position from a given image position.
        /// </summary>
        /// <param name="image">Image from which to derive the stage position.</param>
        /// <param name="pixPos">Pixel position, relative to the upper left corner.</param>
        /// <returns>stage position</returns>
        public StagePosition GetStagePosition(MicroscopeImage image, PointF pixPos)
        {
            if (image is null || image.MicroscopeData == null)
            {
                throw new CalibrationsAccessException("Image is null or calibration meta-data is not available");
            }

            return GetStagePosition(
                MicroscopeImagingContext.GetContext(image.MicroscopeData.Optics, image.MicroscopeData.Acquisition),
                image,
                pixPos);
        }

        /// <summary>
        /// Calculates the stage position from a given image position in a certain context.
        /// </summary>
        /// <param name="context">the context to use.</param>
        /// <param name="image">the current image.</param>
        /// <param name="pixPos">the position on the image, relative to the upper left corner. </param>
        /// <returns>stage position</returns>
        public StagePosition GetStagePosition(MicroscopeImagingContext context, MicroscopeImage image, PointF pixPos)
        {
            if (image is null || image.ReferenceTransformation == null || image.MicroscopeData == null)
            {
                throw new CalibrationsAccessException("Image is null or calibration meta-data is not available");
            }
            var cameraBinning = GetCameraBinningFromImage(image);
            var pixelVector = GetPixelVector(image, cameraBinning, pixPos.X, pixPos.Y);
            var cameraName = image.MicroscopeData.Acquisition.Camera.Name;
            // The camera name is compared case-insensitively. FluCam vectors are rescaled against
            // the full unbinned image size before conversion; GetPixelPosition applies the reverse
            // scaling after conversion.
            if (!string.IsNullOrEmpty(cameraName) && cameraName.ToLower() == "flucam")
            {
                // The size passed here is in unbinned pixels (binning times image size), the same
                // units as the pixel vector.
                pixelVector = _cameraCalibration.ScaleFromFluCamReferenceImageSize(pixelVector, new Size(cameraBinning.X * image.Size.Width, cameraBinning.Y * image.Size.Height));
            }

            var vecInStageCoord = ConvertVector(context, image.ReferenceTransformation.Value,
                new PointF((float)image.MicroscopeData.Stage.Position.X, (float)image.MicroscopeData.Stage.Position.Y),
                CoordinateSystem.Pixel,
                CoordinateSystem.Stage, pixelVector);
            // Only the stage Y component is scaled, matching the Y-only shortening that
            // GetPixelPosition applies.
            double stretchFactor = GetTiltBasedStretchFactor(image.MicroscopeData.Stage.Position.A);

            var newY = image.MicroscopeData.Stage.Position.Y + vecInStageCoord.Height * stretchFactor;
            // X is not stretched because it lies along the tilt axis.
            var newX = image.MicroscopeData.Stage.Position.X + vecInStageCoord.Width;

            var ret = new StagePosition
            {
                X = newX,
                Y = newY,
                Z = image.MicroscopeData.Stage.Position.Z,
                A = image.MicroscopeData.Stage.Position.A,
                B = image.MicroscopeData.Stage.Position.B
            };

            return ret;
        }

        /// <summary>
        /// Gets the Stage Positions from a given list of pixel positions.
        /// </summary>
        /// <param name="context">the context to use.</param>
        /// <param name="image">Image from which to derive the stage positions.</param>
        /// <param name="pixelPositions">A list of Pixel Positions as IList<Point></param>
        /// <returns>List with <see cref="StagePosition"/></returns>
        public List<StagePosition> GetStagePositions(MicroscopeImagingContext context, MicroscopeImage image, List<Point> pixelPositions)
        {
            if (image is null || image.ReferenceTransformation == null || image.MicroscopeData == null)
            {
                throw new CalibrationsAccessException("Image is null or calibration meta-data is not available");
            }

            var cameraBinning = GetCameraBinningFromImage(image);
            // The conversion matrix is sampled once at the image's stage position and reused for
            // every point in the list. An empty list returns an empty result, but the image checks
            // and the server conversions still run.
            var matrix = CreateConversionMatrix(context, image, CoordinateSystem.Pixel, CoordinateSystem.Stage);
            var result = new List<StagePosition>();
            foreach (var point in pixelPositions)
            {
                result.Add(CalculateStagePosition(image, matrix, cameraBinning, point.X, point.Y));
            }
            return result;
        }

        /// <summary>
        /// Gets the Stage Positions from a given list of pixel positions.
        /// </summary>
        /// <param name="context">the context to use.</param>
        /// <param name="image">Image from which to derive the stage positions.</param>
        /// <param name="pixelPositions">A list of Pixel Positions as IList<PointF></param>
        /// <returns>List with <see cref="StagePosition"/></returns>
        public List<StagePosition> GetStagePositions(MicroscopeImagingContext context, MicroscopeImage image, List<PointF> pixelPositions)
        {
            if (image is null || image.ReferenceTransformation == null || image.MicroscopeData == null)
            {
                throw new CalibrationsAccessException("Image is null or calibration meta-data is not available");
            }

            var cameraBinning = GetCameraBinningFromImage(image);
            var matrix = CreateConversionMatrix(context, image, CoordinateSystem.Pixel, CoordinateSystem.Stage);
            var result = new List<StagePosition>();
            foreach (var point in pixelPositions)
            {
                result.Add(CalculateStagePosition(image, matrix, cameraBinning, point.X, point.Y));
            }
            return result;
        }

        /// <summary>
        /// Calculates the image pixel of a stage position. Position may be stretched depending on the stage tilt angle.
        /// </summary>
        /// <param name="image">Image from which to derive the image pixel.</param>
        /// <param name="stagePos">The stage position.</param>
        /// <returns>image pixel</returns>
        public PointF GetPixelPosition(MicroscopeImage image, StagePosition stagePos)
        {
            return GetPixelPosition(MicroscopeImagingContext.GetCurrentContext(false), image, stagePos);
        }

        /// <summary>
        /// Calculates the image pixel of a stage position using a specific context. 
        /// Position may be stretched depending on the stage tilt angle.
        /// </summary>
        /// <param name="context">the context to use.</param>
        /// <param name="image">Image from which to derive the image pixel.</param>
        /// <param name="stagePos">The stage position.</param>
        /// <returns>image pixel</returns>
        public PointF GetPixelPosition(MicroscopeImagingContext context, MicroscopeImage image, StagePosition stagePos)
        {
            if (image is null || image.ReferenceTransformation == null || image.MicroscopeData == null)
            {
                // Stage positions are first made relative to the image's own stage position, so
                // the conversion works on a displacement.
                throw new CalibrationsAccessException("Image is not null or calibration meta-data is not available");
            }
            var positionVector = new SizeF((float)(stagePos.X - image.MicroscopeData.Stage.Position.X), (float)(stagePos.Y - image.MicroscopeData.Stage.Position.Y));
            double tiltAngle = image.MicroscopeData.Stage.Position.A;
            // This is the inverse of GetTiltBasedStretchFactor. A stage Y offset is shortened by
            // cos(A) before it is mapped to pixels, so a round trip through GetStagePosition gives
            // back the same Y.
            positionVector.Height *= (float)Math.Cos(tiltAngle);
            var vecInPixelCoord = ConvertVector(
                context,
                image.ReferenceTransformation.Value,
                new PointF((float)image.MicroscopeData.Stage.Position.X, (float)image.MicroscopeData.Stage.Position.Y),
                CoordinateSystem.Stage,
                CoordinateSystem.Pixel, positionVector);
            var cameraName = image.MicroscopeData.Acquisition.Camera.Name;
            var cameraBinning = GetCameraBinningFromImage(image);
            if (!string.IsNullOrEmpty(cameraName) && cameraName.ToLower() == "flucam")
            {
                vecInPixelCoord = _cameraCalibration.ScaleToFluCamReferenceImageSize(vecInPixelCoord, new Size(cameraBinning.X * image.Size.Width, cameraBinning.Y * image.Size.Height));
            }
            // This is the same centre offset as GetPixelVector, in unbinned pixels. After it is
            // added, dividing by the binning gives image pixels. With binning 2 and width 512, a
            // zero vector gives (0 + 512) / 2 = 256, the centre column.
            var converted = new SizeF(cameraBinning.X * image.Size.Width / 2, cameraBinning.Y * image.Size.Height / 2);
            var shifted = vecInPixelCoord + converted;
            // Binning is zero only if GetCameraBinningFromImage returns its initial (0, 0). In
            // that case this float division yields infinity or NaN rather than throwing.
            var result = new SizeF(shifted.Width / cameraBinning.X, shifted.Height / cameraBinning.Y);
            return new PointF(result.Width, result.Height);
        }

        /// <summary>
        /// Performs vector conversion between two coordinate systems.
        /// </summary>
        /// <param name="stagePosition">Stage position (may be needed to calculate result depending on conversion type)</param>
        /// <param name="from">Source coordinate system type</param>
        /// <param name="to">Target coordinate system type</param>
        /// <param name="vector">Vector to convert</param>
        /// <returns>vector converted into the target coordinate system</returns>
        public SizeF ConvertReferenceFromDifferentPosition(MicroscopeImagingContext context, PhysicalTransformation refMat, SizeF vector, PointF fromStagePosition, PointF toStagePosition)
        {
            var stageVector = ConvertVector(context, refMat, fromStagePosition, CoordinateSystem.Reference, CoordinateSystem.Stage, vector);
            return ConvertVector(context, refMat, toStagePosition, CoordinateSystem.Stage, CoordinateSystem.Reference, stageVector);
        }

        public SizeF ConvertVector(PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, SizeF vector)
        {
            return ConvertVector(MicroscopeImagingContext.GetCurrentContext(false), stagePosition, from, to, vector);
        }

        /// <summary>
        /// Performs vector conversion between two coordinate systems.
        /// </summary>
        /// <param name="context">Contains all necessary microscope parameters to select the correct calibration. Must not be null.</param>
        /// <param name="stagePosition">Stage position (may be needed to calculate result depending on conversion type)</param>
        /// <param name="from">Source coordinate system type</param>
        /// <param name="to">Target coordinate system type</param>
        /// <param name="vector">Vector to convert</param>
        /// <returns>vector converted into the target coordinate system</returns>
        public SizeF ConvertVector(MicroscopeImagingContext context, PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, SizeF vector)
        {
            // Unlike ConvertAngle, this overload rejects a null context, because the calibrated
            // path needs its fields.
            if (context == null)
            {
                throw new CalibrationsAccessException("The microscope imaging context must not be null");
            }
            var refMat = GetReferenceMatrix(context);
            return ConvertVector(context, refMat, stagePosition, from, to, vector);
        }

        /// <summary>
        /// Performs vector conversion between two coordinate systems.
        /// </summary>
        /// <param name="refMat">Reference matrix from which to get the calibration data</param>
        /// <param name="stagePosition">Stage position (may be needed to calculate result depending on conversion type)</param>
        /// <param name="from">Source coordinate system type</param>
        /// <param name="to">Target coordinate system type</param>
        /// <param name="vector">Vector to convert</param>
        /// <returns>vector converted into the target coordinate system</returns>
        public SizeF ConvertVector(PhysicalTransformation refMat, PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, SizeF vector)
        {
            var context = MicroscopeImagingContext.GetCurrentContext(false);
            return ConvertVector(context, refMat, stagePosition, from, to, vector);
        }

        /// <summary>
        /// Performs vector conversion between two coordinate systems.
        /// </summary>
        /// <param name="context">Contains all necessary microscope parameters to select the correct calibration.</param>
        /// <param name="refMat">Reference matrix from which to get the calibration data</param>
        /// <param name="stagePosition">Stage position (may be needed to calculate result depending on conversion type)</param>
        /// <param name="from">Source coordinate system type</param>
        /// <param name="to">Target coordinate system type</param>
        /// <param name="vector">Vector to convert</param>
        /// <returns>vector converted into the target coordinate system</returns>
        public SizeF ConvertVector(MicroscopeImagingContext context, PhysicalTransformation refMat, PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, SizeF vector)
        {
            var result = new SizeF(vector.Width, vector.Height);
            try
            {
                // A source system without a case here, such as BeamShift or PhysicalPixel, returns
                // the input vector unchanged rather than throwing.
                switch (from)
                {
                    case CoordinateSystem.ImageShift:
                        result = ConvertFromImageShiftVector(context, refMat, stagePosition, to, vector);
                        break;
                    case CoordinateSystem.Pixel:
                        result = ConvertFromPixelVector(context, refMat, stagePosition, to, vector);
                        break;
                    case CoordinateSystem.Reference:
                        result = ConvertFromReferenceVector(context, refMat, stagePosition, to, vector);
                        break;
                    case CoordinateSystem.Stage:
                        result = ConvertFromStageVector(context, refMat, stagePosition, to, vector);
                        break;
                    case CoordinateSystem.StageTilt:
                        result = ConvertFromStageTiltVector(context, refMat, stagePosition, to, vector);
                        break;
                    case CoordinateSystem.AlignBeamShift:
                        result = ConvertFromAlignBeamShiftVector(context, refMat, stagePosition, to, vector);
                        break;
                }
            }
            catch (COMException exception)
            {
                // COM failures from the server are wrapped so callers see only
                // CalibrationsAccessException. Other exception types pass through.
                throw new CalibrationsAccessException("Exception while trying to to convert vector", exception);
            }

            return result;
        }

        /// <summary>
        /// Converts a given angle from one coordinate system to another.
        /// </summary>
        /// <param name="stagePosition">Stage position (may be needed to calculate result depending on conversion type)</param>
        /// <param name="from">Source coordinate system type</param>
        /// <param name="to">Target coordinate system type</param>
        /// <param name="angle">Angle in radians to convert</param>
        /// <returns>angle in radians converted into the target coordinate system</returns>
        public double ConvertAngle(PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, double angle)
        {
            return ConvertAngle(MicroscopeImagingContext.GetCurrentContext(false), stagePosition, from, to, angle);
        }

        /// <summary>
        /// Converts a given angle from one coordinate system to another.
        /// </summary>
        /// <param name="context">Contains all necessary microscope parameters to select the correct calibration. If null, the uncalibrated reference matrix is used.</param>
        /// <param name="stagePosition">Stage position (may be needed to calculate result depending on conversion type)</param>
        /// <param name="from">Source coordinate system type</param>
        /// <param name="to">Target coordinate system type</param>
        /// <param name="angle">Angle in radians to convert</param>
        /// <returns>angle in radians converted into the target coordinate system</returns>
        public double ConvertAngle(MicroscopeImagingContext context, PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, double angle)
        {
            var refMat = GetReferenceMatrix(context);
            return ConvertAngle(context, refMat, stagePosition, from, to, angle);
        }

        /// <summary>
        /// Converts a given angle from one coordinate system to another.
        /// </summary>
        /// <param name="refMat">Reference matrix from which to get the calibration data</param>
        /// <param name="stagePosition">Stage position (may be needed to calculate result depending on conversion type)</param>
        /// <param name="from">Source coordinate system type</param>
        /// <param name="to">Target coordinate system type</param>
        /// <param name="angle">Angle in radians to convert</param>
        /// <returns>angle in radians converted into the target coordinate system</returns>
        public double ConvertAngle(PhysicalTransformation refMat, PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, double angle)
        {
            // The angle is turned into a unit vector, converted, and read back with Atan2, so the
            // result lies in (-π, π]. A vector that converts to (0, 0) gives 0.
            var vector = new SizeF((float)Math.Cos(angle), (float)Math.Sin(angle));
            var vec = ConvertVector(refMat, stagePosition, from, to, vector);
            return Math.Atan2(vec.Height, vec.Width);
        }

        /// <summary>
        /// Converts a given angle from one coordinate system to another.
        /// </summary>
        /// <param name="context">Contains all necessary microscope parameters to select the correct calibration.</param>
        /// <param name="refMat">Reference matrix from which to get the calibration data</param>
        /// <param name="stagePosition">Stage position (may be needed to calculate result depending on conversion type)</param>
        /// <param name="from">Source coordinate system type</param>
        /// <param name="to">Target coordinate system type</param>
        /// <param name="angle">Angle in radians to convert</param>
        /// <returns>angle in radians converted into the target coordinate system</returns>
        public double ConvertAngle(MicroscopeImagingContext context, PhysicalTransformation refMat, PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, double angle)
        {
            var vector = new SizeF((float)Math.Cos(angle), (float)Math.Sin(angle));
            var vec = ConvertVector(context, refMat, stagePosition, from, to, vector);
            return Math.Atan2(vec.Height, vec.Width);
        }

        /// <summary>
        /// Determines if the microscope is calibrated for a given context.
        /// </summary>
        /// <param name="context">Contains all necessary microscope parameters to select the correct calibration.</param>
        /// <returns>true, if magnification, image shift and stage are calibrated</returns>
        public bool IsCalibrated(MicroscopeImagingContext context)
        {
            try
            {
                // The pixel (magnification or camera length) calibration is a prerequisite.
                // Without it, no other calibration counts.
                if (!IsMagnificationOrCameraLengthCalibrated(context))
                {
                    return false;
                }
                return IsImageShiftCalibrated(context) && IsStageCalibrated(context);
            }
            catch (COMException exception)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the calibration", exception);
            }
        }

        /// <summary>
        /// Determines if the microscope is calibrated for a given context and coordinate system.
        /// </summary>
        /// <param name="context">Contains all necessary microscope parameters to select the correct calibration.</param>
        /// <param name="coordinateSystem">Coordinate system for which calibration status is queried.</param>
        /// <returns>true, if coordinate system calibration exists</returns>
        public bool IsCalibrated(MicroscopeImagingContext context, CoordinateSystem coordinateSystem)
        {
            try
            {
                if (!IsMagnificationOrCameraLengthCalibrated(context))
                {
                    return false;
                }
                switch (coordinateSystem)
                {
                    case CoordinateSystem.AlignBeamShift:
                        return IsBeamShiftCalibrated(context);
                    case CoordinateSystem.BeamShift:
                        return IsBeamShiftCalibrated(context);
                    case CoordinateSystem.BeamTiltAzimuth:
                        return IsBeamTiltAzimuthCalibrated(context);
                    case CoordinateSystem.ImageShift:
                        return IsImageShiftCalibrated(context);
                    case CoordinateSystem.Stage:
                    case CoordinateSystem.StageTilt:
                        return IsStageCalibrated(context);
                    case CoordinateSystem.Reference:
                    default:
                        // Reference needs only the pixel calibration. Any other system not listed
                        // is reported as not calibrated.
                        return coordinateSystem == CoordinateSystem.Reference;
                }
            }
            catch (COMException exception)
            {
                throw new CalibrationsAccessException("Exception while trying to retrieve the calibration", exception);
            }
        }

        /// <summary>
        /// Gets the calibration date of a requested calibration.
        /// </summary>
        /// <param name="context">Contains all necessary microscope parameters to select the correct calibration.</param>
        /// <param name="coordinateSystem">Coordinate system for which calibration date is queried.</param>
        /// <returns>Calibration date</returns>
        public DateTime GetCalibrationDate(MicroscopeImagingContext context, CoordinateSystem coordinateSystem)
        {
            var modeType = Conversions.CalGetterModeType(context);
            var lorentzType = Conversions.ConvertEnum(context.LorentzMode);
            var lensSeriesType = Conversions.ConvertEnum(context.LensSeries);
            Log.WriteCameraNameIfEmpty(context.CameraName, nameof(GetCalibrationDate));

            return _serverCalibrations.GetCalibrationDate(
                context.CameraName,
                ToCalGetterCalibrationsTypes(coordinateSystem),
                modeType,
                0,
                10000.0,
                lensSeriesType,
                lorentzType,
                (int)(context.HighTension / 1000));
        }

        /// <summary>
        /// Calculates the tilt axis orientation in the current context.
        /// </summary>
        /// <returns>orientation angle in radians</returns>
        public double GetTiltAxisOrientation()
        {
            return GetTiltAxisOrientation(MicroscopeImagingContext.GetCurrentContext(false), null);
        }

        /// <summary>
        /// Calculates the tilt axis orientation in a certain context.
        /// </summary>
        /// <param name="context">Contains all necessary microscope parameters to select the correct calibration. Must not be null.</param>
        /// <param name="stagePosition">Stage position</param>
        /// <returns>orientation angle in radians</returns>
        public double GetTiltAxisOrientation(MicroscopeImagingContext context, PointF? stagePosition)
        {
            // The tilt axis is taken as the x axis of the reference system, so its pixel direction
            // gives the orientation.
            var tiltAxis = (SizeF)new Size(1, 0);
            var tiltAxisPx = ConvertVector(context, stagePosition, CoordinateSystem.Reference, CoordinateSystem.Pixel, tiltAxis);
            return Math.Atan2(tiltAxisPx.Height, tiltAxisPx.Width);
        }

        /// <summary>
        /// Calculates the tilt axis orientation in a certain context.
        /// </summary>
        /// <param name="refMat">Reference matrix</param>
        /// <param name="stagePosition">Stage position</param>
        /// <returns>orientation angle in radians</returns>
        public double GetTiltAxisOrientation(PhysicalTransformation refMat, PointF? stagePosition)
        {
            var tiltAxis = (SizeF)new Size(1, 0);
            var tiltAxisPx = ConvertVector(refMat, stagePosition, CoordinateSystem.Reference, CoordinateSystem.Pixel, tiltAxis);
            return Math.Atan2(tiltAxisPx.Height, tiltAxisPx.Width);
        }

        /// <summary>
        /// Calculates the TEM rotation with respect to its north.
        /// </summary>
        /// <returns>rotation angle in radians</returns>
        public double GetTemRotation()
        {
            var context = MicroscopeImagingContext.GetCurrentContext(false);
            // Camera and magnification index are read from the live instrument, while the nominal
            // magnification is looked up by the context's magnification index.
            var camera = ((IDetector)OmpFactory.Instrument.Acquisition.CurrentCamera).Name;
            var magnificationIndex = (int)OmpFactory.Instrument.Column.Optics.Projection.MagnificationIndex;
            ModeType mode = Conversions.CalGetterModeType(context);
            var nominalMagnification = _cameraCalibration.GetCalibratedMagnifications(context)
                .FindOrNonNullDefault(cm => cm.Index == context.MagnificationIndex).NominalValue;
            var lensSeries = Conversions.ConvertEnum(context.LensSeries);
            var lorentz = Conversions.ConvertEnum(context.LorentzMode);
            // High tension is divided by 1000 and truncated to int, e.g. 299999.9 becomes 299. The
            // same rule applies to every server call in this class.
            var highTension = (int)(context.HighTension / 1000.0);
            Log.WriteCameraNameIfEmpty(camera, nameof(GetTemRotation));
            return _serverCalibrations.GetActualTemRotation(camera, mode, magnificationIndex,
                nominalMagnification, lensSeries, lorentz, highTension);
        }

        /// <summary>
        /// Calculates the direction of the horizontal fast scan (i.e. X-scan parallel to the screen), given in radians.
        /// </summary>
        /// <returns>Direction of horizontal fast scan in radians</returns>
        public double GetFastScanDirectionHorizontal()
        {
            // A null context selects the uncalibrated reference matrix in GetReferenceMatrix.
            var angleInMODefaultOrientation = ConvertAngle(
                null,
                CoordinateSystem.Reference,
                CoordinateSystem.Pixel,
                0.0);
            var scanRotation = OmpFactory.Instrument.Column.ScanRotation;
            // The instrument's scan rotation, in radians, is added on top of the
            // reference-to-pixel direction of the x axis.
            var angleHorizontal = angleInMODefaultOrientation + scanRotation;
            return angleHorizontal;
        }

        /// <summary>
        /// Converts polar coordinates into cartesian stage coordinates.
        /// </summary>
        /// <remarks>The stage pivot radius is needed for the conversion. Use IMicroscopeControl::MvrStageExactEx with levelCorrect set to false, for correct results.</remarks>
        /// <param name="polar">Stage position with polar coordinates (i.e. x is radius and y is angle). z, alpha, beta are in native units.</param>
        /// <returns>Cartesian stage coordinates</returns>
        public StagePosition ConvertPolarToCartesian(StagePosition polar)
        {
            // Polar Y is an arc length on a circle of the pivot radius R. With R = 0.035 and polar
            // Y = R·π/2 ≈ 0.05498, this gives y = 0.035 and adds R = 0.035 to x. A polar Y of 0
            // leaves x and y as given, with y = 0.
            var x = polar.X + StagePivotRadius * (1.0 - Math.Cos((polar.Y / StagePivotRadius)));
            var y = StagePivotRadius * Math.Sin(polar.Y / StagePivotRadius);
            return new StagePosition(x, y, polar.Z, polar.A, polar.B);
        }

        /// <summary>
        /// Converts cartesian stage coordinates into polar coordinates.
        /// </summary>
        /// <param name="cartesian">Stage position with cartesian coordinates, z, alpha, beta are in native units.</param>
        /// <returns>Polar stage coordinates (i.e. x is radius and y is angle)</returns>
        public StagePosition ConvertCartesianToPolar(StagePosition cartesian)
        {
            // Math.Asin returns NaN when |Y| exceeds the pivot radius, and that NaN also
            // propagates into x.
            var y = StagePivotRadius * Math.Asin(cartesian.Y / StagePivotRadius);
            var x = cartesian.X - StagePivotRadius * (1.0 - Math.Cos(y / StagePivotRadius));
            return new StagePosition(x, y, cartesian.Z, cartesian.A, cartesian.B);
        }

        /// <summary>
        /// Gets the stage pivot radius in meters.
        /// </summary>
        /// <value>Stage pivot radius</value>
        public double StagePivotRadius => StagePivotRadiusDefault;

        /// <summary>
        /// Calculates the signum of the determinant of the reference matrix to check whether the y-axes point in the same direction.
        /// </summary>
        /// <remarks>Note, comparision between scan and physical pixel system usually has determinant signum = -1, due to LabVIEW Y-data convention on Falcon.
        /// Use GetReferenceMatrixComponents to explicitly obtain the reference matrix.</remarks>
        /// <param name="refMat">Reference matrix from which to get the calibration data</param>
        /// <param name="from">Source coordinate system type</param>
        /// <param name="to">Target coordinate system type</param>
        /// <returns>+1 or -1</returns>
        public int SignOfDeterminant(PhysicalTransformation refMat, CoordinateSystem from, CoordinateSystem to)
        {
            var xVec = new SizeF(1, 0); 
            var yVec = new SizeF(0, 1); 
            var xVecProj = ConvertVector(refMat, null, from, to, xVec);
            var yVecProj = ConvertVector(refMat, null, from, to, yVec);
            // This is the sign of the 2D cross product of the converted x and y axes. A mirroring
            // conversion gives -1, and a degenerate one, where the axes collapse, gives 0.
            var detSign = Math.Sign(xVecProj.Width * yVecProj.Height - xVecProj.Height * yVecProj.Width);
            return detSign;
        }

        /// <summary>
        /// Gets the image camera binning from the given image
        /// </summary>
        /// <param name="image">image</param>
        /// <returns>binning from camera</returns>
        private static Point GetCameraBinningFromImage(MicroscopeImage image)
        {
            // TEM and diffraction take binning from the camera, and STEM derives it from the scan
            // resolution. Any other operating mode throws.
            var result = new Point(0, 0);
            switch (image.MicroscopeData.Optics.ColumnOperatingMode)
            {
                case ColumnOperatingMode.Tem:
                case ColumnOperatingMode.Diffraction:
                    result = image.MicroscopeData.Acquisition.Camera.Binning;
                    break;
                case ColumnOperatingMode.Stem:
                    var stemBinning = Rendario.Applications.Common.Omp.Interface.HelperClasses.Conversions.GetSTEMBinning(image.MicroscopeData.Acquisition.ScanSettings.Resolution);
                    result.X = stemBinning.Width;
                    result.Y = stemBinning.Height;
                    break;
                default:
                    throw new CalibrationsAccessException($"Column operating mode is unknown.");
            }

            return result;
        }

        private SizeF ConvertFromImageShiftVector(MicroscopeImagingContext context, PhysicalTransformation refMat, PointF? stagePosition, CoordinateSystem to, SizeF vector)
        {
            CalGetterBasicTransformTypes? modeType = null;
            var result = new SizeF(vector.Width, vector.Height);
            switch (to)
            {
                case CoordinateSystem.Pixel:
                    modeType = CalGetterBasicTransformTypes.IS2PixelsVector;
                    break;
                case CoordinateSystem.Reference:
                    modeType = CalGetterBasicTransformTypes.IS2PixelsVector;
                    break;
                case CoordinateSystem.Stage:
                    modeType = CalGetterBasicTransformTypes.IS2StageVector;
                    break;
            }


            if (modeType != null)
            {
                var mat = ToCalGetterConventionMatrix(refMat.Matrix);
                (var vX, var vY) = _serverCalibrations.BasicTransformModeDecoupled(
                     modeType.Value,
                     mat,
                     vector.Width,
                     vector.Height,
                     (stagePosition.HasValue ? stagePosition.Value.X : -1),
                     (stagePosition.HasValue ? stagePosition.Value.Y : -1),
                     Conversions.CalGetterModeType(context),
                     Conversions.ConvertEnum(context.LensSeries),
                     Conversions.ConvertEnum(context.LorentzMode),
                     (int)(context.HighTension / 1000));
                result.Width = (float)vX;
                result.Height = (float)vY;
            }

            // Reference is reached in two steps: the server converts to pixels with the same
            // transform type as the Pixel case, then the reference matrix is applied.
            if (to == CoordinateSystem.Reference)
            {
                result = Multiply(refMat.Matrix, result);
            }

            return result;
        }

        private SizeF ConvertFromPixelVector(MicroscopeImagingContext context, PhysicalTransformation refMat, PointF? stagePosition, CoordinateSystem to, SizeF vector)
        {
            CalGetterBasicTransformTypes? modeType = null;
            var result = new SizeF(vector.Width, vector.Height);
            switch (to)
            {
                case CoordinateSystem.ImageShift:
                    modeType = CalGetterBasicTransformTypes.pix2ISVector;
                    break;
                case CoordinateSystem.BeamShift:
                    modeType = CalGetterBasicTransformTypes.pix2BSVector;
                    break;
                case CoordinateSystem.AlignBeamShift:
                    modeType = CalGetterBasicTransformTypes.pix2ABSVector;
                    break;
                case CoordinateSystem.Reference:
                    // Pixel to Reference needs no server call, only the reference matrix.
                    result = Multiply(refMat.Matrix, vector);
                    break;
                case CoordinateSystem.Stage:
                    modeType = CalGetterBasicTransformTypes.pix2StageVector;
                    break;
                case CoordinateSystem.StageTilt:
                    modeType = CalGetterBasicTransformTypes.pix2StageTiltVector;
                    break;
            }

            // With STEM imaging, the beam shift conversion is served by the image shift
            // calibration. Align beam shift does the same unless a probe corrector is present, in
            // which case it takes the separate multi-step path.
            if (Conversions.UseStemImaging(context.CameraName))
            {
                if (to == CoordinateSystem.BeamShift)
                {
                    modeType = CalGetterBasicTransformTypes.pix2ISVector;
                }
                else if (to == CoordinateSystem.AlignBeamShift)
                {
                    if (OmpFactory.Instrument.Configuration.ProbeCorrectorAvailable)
                    {
                        // result still holds the unchanged pixel vector here, because the
                        // Reference case is the only one that modifies it earlier.
                        return ConvertPixelToAlignBeamShiftSTEM(context, refMat, stagePosition, result);
                    }
                    else
                    {
                        modeType = CalGetterBasicTransformTypes.pix2ISVector;
                    }
                }
            }

            if (modeType != null)
            {
                var mat = ToCalGetterConventionMatrix(refMat.Matrix);
                (var vX, var vY) = _serverCalibrations.BasicTransformModeDecoupled(
                   modeType.Value,
                   mat,
                   result.Width,
                   result.Height,
                   (stagePosition == null ? -1.0f : stagePosition.Value.X),
                   (stagePosition == null ? -1.0f : stagePosition.Value.Y),
                   Conversions.CalGetterModeType(context),
                   Conversions.ConvertEnum(context.LensSeries),
                   Conversions.ConvertEnum(context.LorentzMode),
                   (int)(context.HighTension / 1000));

                result.Width = (float)vX;
                result.Height = (float)vY;
            }

            return result;
        }

        /// <summary>
        /// There are three server steps: pixel to image shift, image shift to physical pixel, then
        /// physical pixel to align beam shift. The last step uses a context derived from the given
        /// one, with its own reference matrix.
        /// </summary>
        private SizeF ConvertPixelToAlignBeamShiftSTEM(MicroscopeImagingContext context, PhysicalTransformation refMat, PointF? stagePosition, SizeF vector)
        {
            var physicalPixelVector = new SizeF(vector.Width, vector.Height);
            Log.Developer2.Information(nameof(ConvertPixelToAlignBeamShiftSTEM), "Pixel Shift Vector {0}", physicalPixelVector);
            // convert pixel vector to IS vector
            var isMat = ToCalGetterConventionMatrix(refMat.Matrix);
            (var isX, var isY) = _serverCalibrations.BasicTransformModeDecoupled(
                (CalGetterBasicTransformTypes.pix2ISVector),
                isMat,
                physicalPixelVector.Width,
                physicalPixelVector.Height,
                (stagePosition == null ? -1.0f : stagePosition.Value.X),
                (stagePosition == null ? -1.0f : stagePosition.Value.Y),
                Conversions.CalGetterModeType(context),
                Conversions.ConvertEnum(context.LensSeries),
                Conversions.ConvertEnum(context.LorentzMode),
                (int)(context.HighTension / 1000));

            var isShiftVector = new SizeF((float)isX, (float)isY);
            Log.Developer2.Information(nameof(ConvertPixelToAlignBeamShiftSTEM), "Image Shift Vector {0}", isShiftVector);

            // Convert IS to physical pixel vector
            (var pixX, var pixY) = _serverCalibrations.BasicTransformModeDecoupled(
                (CalGetterBasicTransformTypes.IS2PPVector),
                isMat,
                isShiftVector.Width,
                isShiftVector.Height,
                (stagePosition == null ? -1.0f : stagePosition.Value.X),
                (stagePosition == null ? -1.0f : stagePosition.Value.Y),
                Conversions.CalGetterModeType(context),
                Conversions.ConvertEnum(context.LensSeries),
                Conversions.ConvertEnum(context.LorentzMode),
                (int)(context.HighTension / 1000));

            // Switch to projector mode "Imaging"
            ProjectionMode modeBeforeCalibration = OmpFactory.Instrument.Column.Optics.Projection.Mode;
            // The projection mode on the instrument is changed only if needed, and is put back
            // below only if it differs from the value read before.
            if (OmpFactory.Instrument.Column.Optics.Projection.Mode != ProjectionMode.Imaging)
            {
                OmpFactory.Instrument.Column.Optics.Projection.Mode = ProjectionMode.Imaging;
            }
            // New context for physical pixels measurements
            var contextPhysicalPixels = new MicroscopeImagingContext(context)
            {
                OpticalMode = OpticalMode.Stem,
                ProjectorMode = ProjectionMode.Imaging,
                CameraName = ((IDetector)OmpFactory.Instrument.Acquisition.CurrentCamera).Name,
                MagnificationIndex = 20
            };
            var physicalPixelShiftVector = new SizeF((float)pixX, (float)pixY);
            Log.Developer2.Information(nameof(ConvertPixelToAlignBeamShiftSTEM), "Physical Pixel Shift Vector {0}", physicalPixelShiftVector);

            // Convert physical pixel vector to align beam shift
            var pixelMat = ToCalGetterConventionMatrix(GetReferenceMatrix(contextPhysicalPixels).Matrix);
            (var alignBeamShiftX, var alignBeamShiftY) = _serverCalibrations.BasicTransformModeDecoupled(
                (CalGetterBasicTransformTypes.pp2ABSVector),
                pixelMat,
                physicalPixelShiftVector.Width,
                physicalPixelShiftVector.Height,
                (stagePosition == null ? -1.0f : stagePosition.Value.X),
                (stagePosition == null ? -1.0f : stagePosition.Value.Y),
                Conversions.CalGetterModeType(contextPhysicalPixels),
                Conversions.ConvertEnum(contextPhysicalPixels.LensSeries),
                Conversions.ConvertEnum(contextPhysicalPixels.LorentzMode),
                (int)(contextPhysicalPixels.HighTension / 1000));

            // Both components of the server result are negated before being returned.
            var alignBeamShiftVector = new SizeF(-(float)alignBeamShiftX, -(float)alignBeamShiftY);
            
            Log.Developer2.Information(nameof(ConvertPixelToAlignBeamShiftSTEM), "Align Beam shift Shift Vector {0}", alignBeamShiftVector);
            // Restoring only on a difference avoids writing the mode when nothing was changed.
            if (OmpFactory.Instrument.Column.Optics.Projection.Mode != modeBeforeCalibration)
            {
                OmpFactory.Instrument.Column.Optics.Projection.Mode = modeBeforeCalibration;
            }
            return alignBeamShiftVector;
        }

        private SizeF ConvertFromReferenceVector(MicroscopeImagingContext context, PhysicalTransformation refMat, PointF? stagePosition, CoordinateSystem to, SizeF vector)
        {
            var inverted = refMat.Matrix.SafeInvert();
            CalGetterBasicTransformTypes? modeType = null;
            var result = new SizeF(vector.Width, vector.Height);
           
            // Reference vectors are first brought back to pixels with the inverted reference
            // matrix. The pixel-based server transforms then apply. Targets not listed below
            // return this pixel vector.
            if (to != CoordinateSystem.Reference)
            {
                result = Multiply(inverted, result);
            }
            switch (to)
            {
                case CoordinateSystem.ImageShift:
                    modeType = CalGetterBasicTransformTypes.pix2ISVector;
                    break;
                case CoordinateSystem.Stage:
                    modeType = CalGetterBasicTransformTypes.pix2StageVector;
                    break;
                case CoordinateSystem.BeamShift:
                    modeType = CalGetterBasicTransformTypes.pix2BSVector;
                    break;
            }

            if (modeType != null)
            {
                var mat = ToCalGetterConventionMatrix(refMat.Matrix);
                (var vX, var vY) = _serverCalibrations.BasicTransformModeDecoupled(
                    modeType.Value,
                    mat,
                    result.Width,
                    result.Height,
                    (stagePosition == null ? -1.0f : stagePosition.Value.X),
                    (stagePosition == null ? -1.0f : stagePosition.Value.Y),
                    Conversions.CalGetterModeType(context),
                    Conversions.ConvertEnum(context.LensSeries),
                    Conversions.ConvertEnum(context.LorentzMode),
                    (int)(context.HighTension / 1000));
                result.Width = (float)vX;
                result.Height = (float)vY;
            }

            return result;
        }

        private SizeF ConvertFromStageVector(MicroscopeImagingContext context, PhysicalTransformation refMat, PointF? stagePosition, CoordinateSystem to, SizeF vector)
        {
            CalGetterBasicTransformTypes? modeType = null;
            var result = new SizeF(vector.Width, vector.Height);
            switch (to)
            {
                case CoordinateSystem.ImageShift:
                    modeType = CalGetterBasicTransformTypes.stage2ISVector;
                    break;
                case CoordinateSystem.Pixel:
                    modeType = CalGetterBasicTransformTypes.stage2PixelsVector;
                    break;
                case CoordinateSystem.Reference:
                    modeType = CalGetterBasicTransformTypes.stage2PixelsVector;
                    break;
                case CoordinateSystem.BeamShift:
                    modeType = CalGetterBasicTransformTypes.stage2BSVector;
                    break;
            }

            if (modeType != null)
            {
                var mat = ToCalGetterConventionMatrix(refMat.Matrix);
                (var vX, var vY) = _serverCalibrations.BasicTransformModeDecoupled(
                    modeType.Value,
                    mat,
                    result.Width,
                    result.Height,
                    (stagePosition == null ? -1.0f : stagePosition.Value.X),
                    (stagePosition == null ? -1.0f : stagePosition.Value.Y),
                    Conversions.CalGetterModeType(context),
                    Conversions.ConvertEnum(context.LensSeries),
                    Conversions.ConvertEnum(context.LorentzMode),
                    (int)(context.HighTension / 1000));
                result.Width = (float)vX;
                result.Height = (float)vY;
            }

            // As for image shift, Reference is the pixel result multiplied by the reference
            // matrix.
            if (to == CoordinateSystem.Reference)
            {
                result = Multiply(refMat.Matrix, result);
            }

            return result;
        }

        private SizeF ConvertFromStageTiltVector(MicroscopeImagingContext context, PhysicalTransformation refMat, PointF? stagePosition, CoordinateSystem to, SizeF vector)
        {
            CalGetterBasicTransformTypes? modeType = null;
            var result = new SizeF(vector.Width, vector.Height);
            // Only Pixel is handled. Any other target returns the input vector unchanged.
            if (to == CoordinateSystem.Pixel)
            {
                modeType = CalGetterBasicTransformTypes.stageTilt2PixelsVector;
            }

            if (modeType != null)
            {
                var mat = ToCalGetterConventionMatrix(refMat.Matrix);
                (var vX, var vY) = _serverCalibrations.BasicTransformModeDecoupled(
                    modeType.Value,
                    mat,
                    result.Width,
                    result.Height,
                    (stagePosition == null ? -1.0f : stagePosition.Value.X),
                    (stagePosition == null ? -1.0f : stagePosition.Value.Y),
                    Conversions.CalGetterModeType(context),
                    Conversions.ConvertEnum(context.LensSeries),
                    Conversions.ConvertEnum(context.LorentzMode),
                    (int)(context.HighTension / 1000));
                result.Width = (float)vX;
                result.Height = (float)vY;
            }

            return result;
        }

        private SizeF ConvertFromAlignBeamShiftVector(MicroscopeImagingContext context, PhysicalTransformation refMat, PointF? stagePosition, CoordinateSystem to, SizeF vector)
        {
            CalGetterBasicTransformTypes? modeType = null;
            var result = new SizeF(vector.Width, vector.Height);
            if (to == CoordinateSystem.PhysicalPixel)
            {
               modeType = CalGetterBasicTransformTypes.abs2PixVector;
            }
            else
            {
                // Only PhysicalPixel is supported as a target. Any other target is logged, and the
                // vector is returned unchanged.
                Log.Developer2.Error($"Cannot convert {CoordinateSystem.AlignBeamShift} to {to}");
            }

            if (modeType != null)
            {
                var mat = ToCalGetterConventionMatrix(refMat.Matrix);
                (var vX, var vY) = _serverCalibrations.BasicTransformModeDecoupled(
                    modeType.Value,
                    mat,
                    result.Width,
                    result.Height,
                    (stagePosition == null ? -1.0f : stagePosition.Value.X),
                    (stagePosition == null ? -1.0f : stagePosition.Value.Y),
                    Conversions.CalGetterModeType(context),
                    Conversions.ConvertEnum(context.LensSeries),
                    Conversions.ConvertEnum(context.LorentzMode),
                    (int)(context.HighTension / 1000));
                result.Width = (float)vX;
                result.Height = (float)vY;
            }

            return result;
        }


        private static Matrix ToCalGetterConventionMatrix(Matrix matrix)
        {
            // This is the exact inverse of the reordering in GetReferenceMatrix. Starting from (1,
            // -3, 2, -4), it gives (M11, M21, -M12, -M22) = (1, 2, 3, 4), the server layout. If
            // either side changes, the other must change with it, or every server transform gets a
            // wrong matrix.
            return new Matrix(matrix.M11, matrix.M21, -matrix.M12, -matrix.M22, matrix.OffsetX, matrix.OffsetY);
        }

        private static SizeF Multiply(Matrix matrix, SizeF vector)
        {
                // Only the linear part is applied. Offsets are ignored because these are vectors,
                // not positions.
                return new SizeF(
                    (float)(matrix.M11 * vector.Width + matrix.M12 * vector.Height),
                    (float)(matrix.M21 * vector.Width + matrix.M22 * vector.Height));
      }

        private static CalibrationType ToCalGetterCalibrationsTypes(CoordinateSystem coordinateSystem)
        {
            switch (coordinateSystem)
            {
                case CoordinateSystem.BeamShift:
                    return CalibrationType.BeamShift;
                case CoordinateSystem.AlignBeamShift:
                    return CalibrationType.BeamShift;  // logic is for now to have beamshift and align beam shift to be the same value, only stored in different objects
                case CoordinateSystem.ImageShift:
                    return CalibrationType.ImageShift;
                case CoordinateSystem.Stage:
                    return CalibrationType.Stage;
                case CoordinateSystem.StageTilt:
                    return CalibrationType.StageTilt;
                case CoordinateSystem.Pixel:
                    return CalibrationType.Pixel;
                case CoordinateSystem.Reference:
                    return CalibrationType.Pixel;
            }
            // Systems without a calibration type, such as BeamTiltAzimuth, end here.
            throw new ArgumentOutOfRangeException("CoordinateSystem", "Coordinate system not supported");
        }

        private bool IsMagnificationOrCameraLengthCalibrated(MicroscopeImagingContext context)
        {
            var modeType = Conversions.CalGetterModeType(context);
            var lorentzType = Conversions.ConvertEnum(context.LorentzMode);
            var lensSeriesType = Conversions.ConvertEnum(context.LensSeries);
            int index;
            // Imaging mode checks the magnification index and diffraction mode checks the camera
            // length index. Any other projection mode throws.
            switch (context.ProjectorMode)
            {
                case ProjectionMode.Imaging:
                    index = context.MagnificationIndex;
                    break;
                case ProjectionMode.Diffraction:
                    index = context.CameraLengthIndex;
                    break;
                default:
                    throw new CalibrationsAccessException("Projection mode " + context.ProjectorMode + " is not supported.");
            }
            Log.WriteCameraNameIfEmpty(context.CameraName, nameof(IsMagnificationOrCameraLengthCalibrated));
            return CalibrationStatus.CalibrationOK == _serverCalibrations.GetIsCalibrated(
                CalibrationType.Pixel,
                context.CameraName,
                modeType,
                index,
                0.0,
                lensSeriesType,
                lorentzType,
                (int)(context.HighTension / 1000));
        }

        private bool IsBeamShiftCalibrated(MicroscopeImagingContext context)
        {
            var modeType = Conversions.CalGetterModeType(context);
            var lorentzType = Conversions.ConvertEnum(context.LorentzMode);
            var lensSeriesType = Conversions.ConvertEnum(context.LensSeries);
            // Only the listed mode types query the server. Every other mode reports not calibrated
            // without a server call.
            switch (modeType)
            {
                case ModeType.DiffractionSA:
                case ModeType.DiffractionMicroprobe:
                case ModeType.DiffractionNanoprobe:
                case ModeType.DiffractionUltraFLM:
                case ModeType.DiffractionFLM:
                case ModeType.DiffractionLM:
                    Log.WriteCameraNameIfEmpty(context.CameraName, nameof(IsBeamShiftCalibrated));
                    return CalibrationStatus.CalibrationOK == _serverCalibrations.GetIsCalibrated(
                        CalibrationType.BeamShift,
                        context.CameraName,
                        modeType,
                        context.MagnificationIndex,
                        0.0,
                        lensSeriesType,
                        lorentzType,
                        (int)(context.HighTension / 1000));
                default:
                    return false;
            }
        }

        private bool IsImageShiftCalibrated(MicroscopeImagingContext context)
        {
            var modeType = Conversions.CalGetterModeType(context);
            var lorentzType = Conversions.ConvertEnum(context.LorentzMode);
            var lensSeriesType = Conversions.ConvertEnum(context.LensSeries);
            switch (modeType)
            {
                case ModeType.DiffractionSA:
                case ModeType.DiffractionMicroprobe:
                case ModeType.DiffractionNanoprobe:
                case ModeType.DiffractionUltraFLM:
                case ModeType.DiffractionFLM:
                case ModeType.DiffractionLM:
                    Log.WriteCameraNameIfEmpty(context.CameraName, nameof(IsImageShiftCalibrated));
                    return CalibrationStatus.CalibrationOK == _serverCalibrations.GetIsCalibrated(
                        CalibrationType.ImageShift,
                        context.CameraName,
                        modeType,
                        context.MagnificationIndex,
                        0.0,
                        lensSeriesType,
                        lorentzType,
                        (int)(context.HighTension / 1000));
                case ModeType.SAImaging:
                case ModeType.MicroprobeSTEM:
                case ModeType.NanoprobeSTEM:
                    Log.WriteCameraNameIfEmpty(context.CameraName, nameof(IsImageShiftCalibrated));
                    return CalibrationStatus.CalibrationOK == _serverCalibrations.GetIsCalibrated(
                        CalibrationType.ImageShiftSTEM,
                        context.CameraName,
                        modeType,
                        context.MagnificationIndex,
                        0.0,
                        lensSeriesType,
                        lorentzType,
                        (int)(context.HighTension / 1000));
                default:
                    return false;
            }
        }

        private bool IsBeamTiltAzimuthCalibrated(MicroscopeImagingContext context)
        {
            var modeType = Conversions.CalGetterModeType(context);
            var lorentzType = Conversions.ConvertEnum(context.LorentzMode);
            var lensSeriesType = Conversions.ConvertEnum(context.LensSeries);
            switch (modeType)
            {
                case ModeType.DiffractionMicroprobe:
                case ModeType.DiffractionNanoprobe:
                    Log.WriteCameraNameIfEmpty(context.CameraName, nameof(IsBeamTiltAzimuthCalibrated));
                    return CalibrationStatus.CalibrationOK == _serverCalibrations.GetIsCalibrated(
                        CalibrationType.BeamTilt,
                        context.CameraName,
                        modeType,
                        context.MagnificationIndex,
                        0.0,
                        lensSeriesType,
                        lorentzType,
                        (int)(context.HighTension / 1000));
                default:
                    return false;
            }
        }

        private bool IsStageCalibrated(MicroscopeImagingContext context)
        {
            var modeType = Conversions.CalGetterModeType(context);
            var lorentzType = Conversions.ConvertEnum(context.LorentzMode);
            var lensSeriesType = Conversions.ConvertEnum(context.LensSeries);
            switch (modeType)
            {
                case ModeType.DiffractionSA:
                case ModeType.DiffractionMicroprobe:
                case ModeType.DiffractionNanoprobe:
                case ModeType.DiffractionUltraFLM:
                case ModeType.DiffractionFLM:
                case ModeType.DiffractionLM:
                    Log.WriteCameraNameIfEmpty(context.CameraName, nameof(IsStageCalibrated));
                    return CalibrationStatus.CalibrationOK == _serverCalibrations.GetIsCalibrated(
                        CalibrationType.Stage,
                        context.CameraName,
                        modeType,
                        context.MagnificationIndex,
                        0.0,
                        lensSeriesType,
                        lorentzType,
                        (int)(context.HighTension / 1000));
                // For these modes, stage calibration is read as the StageTilt calibration type.
                case ModeType.SAImaging:
                case ModeType.MicroprobeSTEM:
                case ModeType.NanoprobeSTEM:
                    Log.WriteCameraNameIfEmpty(context.CameraName, nameof(IsStageCalibrated));
                    return CalibrationStatus.CalibrationOK == _serverCalibrations.GetIsCalibrated(
                        CalibrationType.StageTilt,
                        context.CameraName,
                        modeType,
                        context.MagnificationIndex,
                        0.0,
                        lensSeriesType,
                        lorentzType,
                        (int)(context.HighTension / 1000));
                default:
                    return false;
            }
        }

        private Matrix CreateConversionMatrix(MicroscopeImagingContext context, MicroscopeImage image, CoordinateSystem from, CoordinateSystem to)
        {
            var refMat = image.ReferenceTransformation.Value;
            var stagePos = new PointF((float)image.MicroscopeData.Stage.Position.X, (float)image.MicroscopeData.Stage.Position.Y);
            var result1 = ConvertVector(context, refMat, stagePos, from, to, new SizeF(1, 0));
            var result2 = ConvertVector(context, refMat, stagePos, from, to, new SizeF(0, 1));
            // Each unit vector becomes a column: (1,0) maps to (M11, M21) and (0,1) to (M12, M22),
            // the same layout Multiply and CalculateStagePosition read. This relies on the
            // conversion being linear at this stage position, which lets it be built once per
            // image instead of once per point.
            var matrix = new Matrix(result1.Width, result2.Width, result1.Height, result2.Height, 0, 0);
            return matrix;
        }

        private static SizeF GetPixelVector(MicroscopeImage image, Point binning, float xPos, float yPos)
        {
            // The pixel vector is measured from the image centre in unbinned camera pixels. With
            // binning 2 and width 512, the centre is 2*512/2 = 512, and pixel x = 256 gives 256*2
            // - 512 = 0. The halving is integer division, so an odd product is truncated: 1*1023/2
            // = 511.
            var convert = new SizeF(binning.X * image.Size.Width / 2, binning.Y * image.Size.Height / 2);
            var result = new SizeF(xPos * binning.X, yPos * binning.Y);
            var vec = result - convert;
            return vec;
        }

        private static StagePosition CalculateStagePosition(MicroscopeImage image,
            Matrix matrix, Point binning, float x, float y)
        {
            var pixelVector = GetPixelVector(image, binning, x, y);
            double stretchFactor = GetTiltBasedStretchFactor(image.MicroscopeData.Stage.Position.A);
            // Only the Y part of the matrix product is stretched by the tilt factor. Z, A and B
            // are copied unchanged from the image's stage position.
            return new StagePosition
            {
                X = image.MicroscopeData.Stage.Position.X + matrix.M11 * pixelVector.Width +
                    matrix.M12 * pixelVector.Height,
                Y = image.MicroscopeData.Stage.Position.Y + (matrix.M21 * pixelVector.Width +
                    matrix.M22 * pixelVector.Height) * stretchFactor,
                Z = image.MicroscopeData.Stage.Position.Z,
                B = image.MicroscopeData.Stage.Position.B,
                A = image.MicroscopeData.Stage.Position.A
            };
        }

        private static double GetTiltBasedStretchFactor(double tiltAngle)
        {
            // Near ±90° the cosine goes to zero and the factor goes to infinity. Any angle that
            // RangeComparer treats as equal to π/2 is rejected before the division.
            if (RangeComparer.Compare(Math.Abs(tiltAngle), Math.PI/2.0) == 0)
            {
                throw new CalibrationsAccessException("Stage is tilted to 90°. Cannot reach position perpendicular to plane of stage movement.");
            }
            
            // Y distances on a stage tilted by A look shortened by cos(A) in the image, so
            // image-derived Y is stretched by 1/cos(A). For example, A = 60° (π/3) gives a factor
            // of 2.0, and A = 0 gives 1.0. X runs along the tilt axis and is never stretched.
            return 1.0 / Math.Cos(tiltAngle);
        }

        private static LogMessage Log { get; } = new LogMessage("JalsaFenCommon.OMP", typeof(BasicCalibration));
    }
}
