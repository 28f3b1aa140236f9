/*
 * Declares conversions of positions, vectors and angles between the microscope's coordinate
 * systems, plus checks of whether those conversions are calibrated. Many members come as overloads
 * that differ only in whether the caller passes a MicroscopeImagingContext, a reference matrix
 * (refMat), both or neither. GetReferenceMatrix yields a PhysicalTransformation of the kind that
 * the refMat overloads accept. The stage position argument of the vector, angle and tilt-axis
 * members is a nullable PointF, so a conversion can be asked for without a position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Basic calibrations: conversions between pixel, stage, image shift and beam shift coordinates.
    /// </summary>
    public interface IBasicCalibration
    {
        /// <summary>
        /// Returns the PhysicalTransformation for the given context.
        /// ConvertReferenceFromDifferentPosition, ConvertVector, ConvertAngle,
        /// GetTiltAxisOrientation and SignOfDeterminant take a matrix of this type as refMat.
        /// </summary>
        PhysicalTransformation GetReferenceMatrix(MicroscopeImagingContext context);

        /// <summary>
        /// A reference-system vector measured at one stage position, expressed at another.
        /// </summary>
        SizeF ConvertReferenceFromDifferentPosition(MicroscopeImagingContext context, PhysicalTransformation refMat, SizeF vector, PointF fromStagePosition, PointF toStagePosition);

        /// <summary>
        /// The Point and PointF overloads differ only in the type of the pixel coordinate, so both
        /// whole-pixel and sub-pixel positions can be mapped to a stage position.
        /// </summary>
        StagePosition GetStagePosition(MicroscopeImage image, Point pixPos);

        StagePosition GetStagePosition(MicroscopeImage image, PointF pixPos);

        StagePosition GetStagePosition(MicroscopeImagingContext context, MicroscopeImage image, PointF pixPos);

        /// <summary>
        /// The list forms take a batch of pixel positions that all belong to the same image and
        /// context.
        /// </summary>
        List<StagePosition> GetStagePositions(MicroscopeImagingContext context, MicroscopeImage image, List<Point> pixelPositions);

        List<StagePosition> GetStagePositions(MicroscopeImagingContext context, MicroscopeImage image, List<PointF> pixelPositions);

        /// <summary>
        /// Maps in the direction opposite to GetStagePosition, from a stage position to a pixel of
        /// the image. The result is a PointF, so it can fall between pixels.
        /// </summary>
        PointF GetPixelPosition(MicroscopeImage image, StagePosition stagePos);

        PointF GetPixelPosition(MicroscopeImagingContext context, MicroscopeImage image, StagePosition stagePos);

        /// <summary>
        /// The from and to arguments name the source and target coordinate systems of the vector.
        /// </summary>
        SizeF ConvertVector(PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, SizeF vector);

        SizeF ConvertVector(MicroscopeImagingContext context, PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, SizeF vector);

        SizeF ConvertVector(PhysicalTransformation refMat, PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, SizeF vector);

        SizeF ConvertVector(MicroscopeImagingContext context, PhysicalTransformation refMat, PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, SizeF vector);

        /// <summary>
        /// Angles are converted with the same four overload shapes as vectors.
        /// </summary>
        double ConvertAngle(PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, double angle);

        double ConvertAngle(MicroscopeImagingContext context, PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, double angle);

        double ConvertAngle(PhysicalTransformation refMat, PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, double angle);

        double ConvertAngle(MicroscopeImagingContext context, PhysicalTransformation refMat, PointF? stagePosition, CoordinateSystem from, CoordinateSystem to, double angle);

        bool IsCalibrated(MicroscopeImagingContext context);

        /// <summary>
        /// This overload narrows the check to a single coordinate system, while the one above asks
        /// about the context as a whole.
        /// </summary>
        bool IsCalibrated(MicroscopeImagingContext context, CoordinateSystem coordinateSystem);

        DateTime GetCalibrationDate(MicroscopeImagingContext context, CoordinateSystem coordinateSystem);

        double GetTiltAxisOrientation();

        double GetTiltAxisOrientation(MicroscopeImagingContext context, PointF? stagePosition);

        double GetTiltAxisOrientation(PhysicalTransformation refMat, PointF? stagePosition);

        double GetTemRotation();

        double GetFastScanDirectionHorizontal();

        /// <summary>
        /// ConvertPolarToCartesian and ConvertCartesianToPolar are the two directions of the same
        /// conversion between stage position forms.
        /// </summary>
        StagePosition ConvertPolarToCartesian(StagePosition polar);

        StagePosition ConvertCartesianToPolar(StagePosition cartesian);

        double StagePivotRadius { get; }

        /// <summary>
        /// The result is the sign of the determinant of the mapping from one system to the other. A
        /// negative sign means the mapping mirrors the axes.
        /// </summary>
        int SignOfDeterminant(PhysicalTransformation refMat, CoordinateSystem from, CoordinateSystem to);
    }
}
