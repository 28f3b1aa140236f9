using System;
using System.Drawing;
using Rendario;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Logging;
using Rendario.SharedObjects;
using LogMessage = Rendario.Applications.Common.Logging.LogMessage;

namespace Applications.SciencesAppsShared.Infrastructure.Common;

/// <inheritdoc />
public class TiltAxis
{
    /// <summary>
    ///     Instantiates a new object of type <see cref="TiltAxis" />.
    /// </summary>
    /// <param name="imageSize">The width and height of the related microscope image.</param>
    /// <param name="basicCalibration">Provider object giving access to attributes of underlying _basic.cfg file.</param>
    public TiltAxis(Size imageSize, IBasicCalibration basicCalibration)
    {
        OrientationInRadians = basicCalibration.GetTiltAxisOrientation();
        CalculateLinePoints(imageSize);
    }

    /// <summary>
    ///     Instantiates a new object of type <see cref="TiltAxis" />.
    /// </summary>
    /// <param name="refMat">Reference matrix transformation used for determining the tilt axis direction.</param>
    /// <param name="imageSize">The width and height of the related microscope image.</param>
    /// <param name="tiltAxisRotationInRadians">Additional rotation related to the tilt axis in radians.</param>
    /// <param name="centerPoint">Identifies the center point of the tilt axis (if null, the center point will be in the middle of the image). </param>
    public TiltAxis(PhysicalTransformation refMat, SizeF imageSize, double tiltAxisRotationInRadians, PointF? centerPoint = null)
    {
        OrientationInRadians = CalculateTiltAxisOrientation(refMat, tiltAxisRotationInRadians);
        CalculateLinePoints(imageSize, centerPoint);
    }

    /// <summary>
    ///     Gets the tilt axis orientation in radians.
    /// </summary>
    public double OrientationInRadians { get; }
    /// <summary>
    ///     For the computed tilt axis returns the first point of its, so called, equation.
    /// </summary>
    public PointF Point1 { get; private set; }
    /// <summary>
    ///     For the computed tilt axis returns the second point of its, so called, equation.
    /// </summary>
    public PointF Point2 { get; private set; }
    /// <summary>
    ///     For the computed tilt axis returns its center point.
    /// </summary>
    public PointF Center { get; private set; }
    /// <summary>
    ///     Returns True if the tilt axis intersects with the image.
    /// </summary>
    public bool IsImageIntersected { get; private set; }

    private void CalculateLinePoints(SizeF imageSize, PointF? centerPoint = null)
    {
        // Calculate two points of the line forming the tilt axis
        Center = centerPoint ?? new PointF(imageSize.Width / 2, imageSize.Height / 2);
        CalculateLineParameters();
        CalculateEndPoints(imageSize);
        CalculateIntersection(imageSize);
    }

    private void CalculateLineParameters()
    {
        // At angle 0 the slope is 0. Close to pi/2 the tangent becomes very large, so that
        // vertical case is handled separately in CalculateEndPoints.
        slope = (float)Math.Tan(OrientationInRadians); // Line slope
        // From y = slope*x + b. With a center of (512, 384) and a slope of 1, b = -128.
        intercept = Center.Y - slope * Center.X; // y-intercepts aka b
    }

    private void CalculateEndPoints(SizeF imageSize)
    {
        // Find intersection points with image boundaries
        // Note: additional checks are necessary as the line can be horizontal or vertical, which leads to divison by zero

        if (RangeComparer.Compare(OrientationInRadians, Math.PI / 2) == 0)
        {
            Point1 = new PointF(Center.X, 0);
            Point2 = new PointF(Center.X, imageSize.Height);
            return;
        }

        // These are the line's crossings with the four edges, extended past the image. Top and
        // bottom divide by the slope, so with a slope of 0 they are infinite but are not used.
        var intersectionLeft = new PointF(0, intercept);
        var intersectionRight = new PointF(imageSize.Width, intercept + slope * imageSize.Width);
        var intersectionTop = new PointF((float)(-intercept / slope), 0);
        var intersectionBottom = new PointF((float)((imageSize.Height - intercept) / slope), imageSize.Height);

        switch (RangeComparer.Compare(slope, 0f)) //Checks if slope is horizontal/equal to 0
        {
            case 0:
                Point1 = new PointF(0, Center.Y);
                Point2 = new PointF(imageSize.Width, Center.Y);
                break;
            case 1: //Checks if slope is above horizontal/greater than 0
                // For a rising line, start on the left edge unless that crossing lies above the
                // top, then use the top edge. In the same way, end on the right edge or else the
                // bottom edge.
                Point1 = intersectionLeft.Y >= 0 ? intersectionLeft : intersectionTop;
                Point2 = intersectionRight.Y <= imageSize.Height && intersectionRight != Point1 ? intersectionRight : intersectionBottom;
                break;
            case -1: //Checks if slope is below horizontal/less than 0
                // For a falling line the roles swap: Point2 is on the right or top edge and Point1
                // is on the left or bottom edge.
                Point2 = intersectionRight.Y >= 0 ? intersectionRight : intersectionTop;
                Point1 = intersectionLeft.Y <= imageSize.Height && intersectionLeft != Point2 ? intersectionLeft : intersectionBottom;
                break;
            default: throw new ArgumentOutOfRangeException(); // Cant use Nan with this method, but will probably never be reached
        }
    }

    private void CalculateIntersection(SizeF imageSize)
    {
        // Check if both endpoints are within image boundaries or not
        IsImageIntersected = Point1.X >= 0 && Point1.Y >= 0 && Point2.X >= 0 && Point2.Y >= 0
                             && Point1.X <= imageSize.Width && Point2.X <= imageSize.Width && Point2.Y <= imageSize.Height;
    }

    private static readonly LogMessage Log = new ("SciencesAppsShared", typeof(TiltAxis));

    /// <summary>
    /// If the direction cannot be computed, the error is logged and 0 is returned, giving a
    /// horizontal axis rather than an exception.
    /// </summary>
    private static double CalculateTiltAxisOrientation(PhysicalTransformation refMat, double tiltAxisRotationInRadians)
    {
        try
        {
            var tiltAxisDirection = TiltAxisDirectionHelper.GetTiltAxisDirection(refMat);
            return tiltAxisDirection + tiltAxisRotationInRadians;
        }
        catch (Exception e)
        {
            Log.Developer1.Error(nameof(CalculateTiltAxisOrientation), e.ToString());
            return 0;
        }
    }

    private float slope;
    private float intercept;
}
