using System.Collections.Generic;
using System.Drawing;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// A region of an image: its bounds and the pixels inside them that belong to it.
    /// </summary>
    public interface IImageRegion
    {
        Rectangle Bounds { get; }
        IEnumerable<Point> IncludedPixels { get; }
        bool HasPixels { get; }
        int PixelCount { get; }
        bool Includes(Point position);
        bool Intersects(Rectangle rectangle);
        IImageRegion Translate(Size offset);
    }
}
