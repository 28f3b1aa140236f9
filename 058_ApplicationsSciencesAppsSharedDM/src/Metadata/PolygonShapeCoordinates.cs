/*
 * Copies a sequence of points into an array of X/Y coordinate objects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Metadata;

public class PolygonShapeCoordinates
{
    public PolygonShapeCoordinates( IEnumerable<Point> coordinates )
    {
        // ToArray copies the points eagerly, so later changes to the source sequence are not seen;
        // empty input gives an empty array.
        Coordinates = coordinates.Select( coordinate => new CoordinateXY { X = coordinate.X, Y = coordinate.Y } )
                                 .ToArray();
    }

    public CoordinateXY[] Coordinates { get; }
}
