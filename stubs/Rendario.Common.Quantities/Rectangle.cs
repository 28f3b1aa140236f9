// Stand-in for Rectangle<T> of the outside Rendario.Common.Quantities library: the bottom, left, right and top edges of a region, of one kind.
using System;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public struct Rectangle<T>
    {
        public static readonly Rectangle<T> Empty = new Rectangle<T>();

        public Rectangle(T bottom, T left, T right, T top)
        {
            Bottom = bottom;
            Left = left;
            Right = right;
            Top = top;
        }

        public T Bottom { get; set; }

        public T Left { get; set; }

        public T Right { get; set; }

        public T Top { get; set; }
    }
}
