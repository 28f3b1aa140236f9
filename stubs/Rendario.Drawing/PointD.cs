// Stand-in for PointD of the outside Rendario.Drawing library: a point with double coordinates.
using System;

namespace Rendario.Drawing
{
    [Serializable]
    public struct PointD : IEquatable<PointD>
    {
        public static readonly PointD Empty = new PointD();

        public PointD(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public bool Equals(PointD other)
        {
            return X.Equals(other.X) && Y.Equals(other.Y);
        }

        public override bool Equals(object obj)
        {
            return obj is PointD other && Equals(other);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() * 397 ^ Y.GetHashCode();
        }

        public static explicit operator System.Windows.Point(PointD point)
        {
            return new System.Windows.Point(point.X, point.Y);
        }

        public override string ToString()
        {
            return "{X=" + X + ",Y=" + Y + "}";
        }

        public static bool operator ==(PointD left, PointD right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(PointD left, PointD right)
        {
            return !left.Equals(right);
        }
    }
}
