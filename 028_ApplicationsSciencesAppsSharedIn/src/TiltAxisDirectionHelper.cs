using System;
using System.Windows;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;
using Vector = System.Windows.Vector;

namespace Applications.SciencesAppsShared.Infrastructure.Common;

/// <summary>
/// Provides helper methods for tilt axis.
/// </summary>
public static class TiltAxisDirectionHelper
{
    /// <summary>
    /// Calculates Rotation angle that describes the direction of the tilt axis.
    /// </summary>
    /// <param name="referenceTransformation">The physical transformation possessing all three transformations: XYZ, stage and beamshift.</param>
    public static double GetTiltAxisDirection(PhysicalTransformation referenceTransformation)
    {
        // The unit x vector is mapped through the inverse transformation, and its angle is the
        // direction of the axis.
        var dir = new Vector(x: 1, y: 0);

        // 1e6 is passed to SafeInvert as its limit for the inversion.
        var inv = referenceTransformation.Matrix.SafeInvert(1e6);
        var tmp = dir * inv;
        // Atan2 gives a result in (-pi, pi], and it keeps the quadrant correct even when X is 0.
        return Math.Atan2(y: tmp.Y, x: tmp.X);
    }
}
