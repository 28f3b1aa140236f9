/*
 * Contract that maps a pixel perimeter point array to stage centroid coordinates and flags a null
 * transform.
 */
using System.Drawing;

namespace Nano.BasicTypes.Classification
{
    public interface IPixelPereimeterStageCoordinateCalculator
    {
        bool IsNullTransform { get; }
        StageCentroidCoordinates GetStageCentroidFromPixelPerimeter(Point[] pixelPerimeter);
    }
}
