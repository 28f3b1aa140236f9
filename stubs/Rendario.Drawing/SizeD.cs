// Stand-in for SizeD of the outside Rendario.Drawing library: a width and a height as doubles.
using System;

namespace Rendario.Drawing
{
    [Serializable]
    public struct SizeD : IEquatable<SizeD>
    {
        public SizeD(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; set; }

        public double Height { get; set; }

        public bool Equals(SizeD other)
        {
            return Width.Equals(other.Width) && Height.Equals(other.Height);
        }

        public override bool Equals(object obj)
        {
            return obj is SizeD other && Equals(other);
        }

        public override int GetHashCode()
        {
            return Width.GetHashCode() * 397 ^ Height.GetHashCode();
        }

        public override string ToString()
        {
            return "{Width=" + Width + ",Height=" + Height + "}";
        }

        public static bool operator ==(SizeD left, SizeD right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(SizeD left, SizeD right)
        {
            return !left.Equals(right);
        }
    }
}
