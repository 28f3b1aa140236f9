// Stand-in for Size<T> of the outside Rendario.Common.Quantities library: a width and a height of one kind.
using System;
using System.Collections.Generic;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public struct Size<T> : IEquatable<Size<T>>
    {
        public static readonly Size<T> Empty = new Size<T>();

        public Size(T width, T height)
        {
            Width = width;
            Height = height;
        }

        public T Width { get; set; }

        public T Height { get; set; }

        public bool Equals(Size<T> other)
        {
            return EqualityComparer<T>.Default.Equals(Width, other.Width) && EqualityComparer<T>.Default.Equals(Height, other.Height);
        }

        public override bool Equals(object obj)
        {
            return obj is Size<T> other && Equals(other);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<T>.Default.GetHashCode(Width) * 397 ^ EqualityComparer<T>.Default.GetHashCode(Height);
        }

        public override string ToString()
        {
            return Width + " x " + Height;
        }

        public static bool operator ==(Size<T> left, Size<T> right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Size<T> left, Size<T> right)
        {
            return !left.Equals(right);
        }
    }
}
