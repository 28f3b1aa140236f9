// Stand-in for RectangleI of the outside Rendario.Common.Metadata library: a rectangle in whole pixels.
namespace Rendario.Common.Metadata
{
    public struct RectangleI
    {
        public RectangleI(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public int X { get; set; }

        public int Y { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public static implicit operator RectangleI(System.Drawing.Rectangle rectangle)
        {
            return new RectangleI(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }
    }
}
