// Stand-in for Point<T> of the outside Rendario.Common.Quantities library: a pair of coordinates of one kind.
using System;
using System.Collections.Generic;

namespace Rendario.Common.Quantities
{
    [Serializable]
    public struct Point<T> : IEquatable<Point<T>>
    {
        public static readonly Point<T> Empty = new Point<T>();

        public Point(T x, T y)
        {
            X = x;
            Y = y;
        }

        public T X { get; set; }

        public T Y { get; set; }

        public bool Equals(Point<T> other)
        {
            return EqualityComparer<T>.Default.Equals(X, other.X) && EqualityComparer<T>.Default.Equals(Y, other.Y);
        }

        public override bool Equals(object obj)
        {
            return obj is Point<T> other && Equals(other);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<T>.Default.GetHashCode(X) * 397 ^ EqualityComparer<T>.Default.GetHashCode(Y);
        }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ")";
        }

        public static bool operator ==(Point<T> left, Point<T> right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Point<T> left, Point<T> right)
        {
            return !left.Equals(right);
        }

        /// <summary>The point in SI units (a quantity gives its value in its base unit).</summary>
        public static explicit operator System.Windows.Point(Point<T> point)
        {
            return new System.Windows.Point(ToDouble(point.X), ToDouble(point.Y));
        }

        private static double ToDouble(T value)
        {
            return value is Quantity quantity ? quantity.Value : Convert.ToDouble(value);
        }
    }
}
