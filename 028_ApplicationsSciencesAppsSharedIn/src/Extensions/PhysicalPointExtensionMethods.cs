/*
 * Converts a PhysicalPoint's X and Y, cast through double to float, into a SizeF or into per-axis
 * scaled PointF values.
 */
using System.Drawing;
using Rendario.SharedObjects;
namespace Applications.SciencesAppsShared.Infrastructure.Common.Extensions;

public static class PhysicalPointExtensionMethods
{
    public static SizeF ToSizeF(this PhysicalPoint size)
    {
        return new SizeF((float)(double)size.X, (float)(double)size.Y);
    }

    /// <summary>
    /// Divides by each component, while FromPixels multiplies. For example, X = 0.5 and distance 10
    /// gives 20. A zero component gives infinity rather than an exception.
    /// </summary>
    public static PointF ToPixels(this PhysicalPoint size,double distance)
    {
        return new PointF((float)(distance / (double)size.X), (float)(distance / (double)size.Y));
    }

    public static PointF FromPixels(this PhysicalPoint size, double distance)
    {
        return new PointF((float)((double)size.X*distance), (float)((double)size.Y*distance));
    }
}
