// Stand-in for RectDouble of the outside Rendario.Common.Quantities library: a rectangle given by its left and top edges, width and height.
using System;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public class RectDouble
    {
        public RectDouble(double left, double top, double width, double height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public double Left { get; }

        public double Top { get; }

        public double Width { get; }

        public double Height { get; }
    }
}
