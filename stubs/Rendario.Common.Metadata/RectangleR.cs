// Stand-in for RectangleR of the outside Rendario.Common.Metadata library: a rectangle in fractions of the full image.
namespace Rendario.Common.Metadata
{
    public struct RectangleR
    {
        public RectangleR(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }
    }
}
