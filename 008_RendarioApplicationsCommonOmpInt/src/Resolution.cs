using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A resolution or binning; two resolutions are equal when both X and Y match, so lists of
    /// supported values find a newly created one.
    /// </summary>
    [Serializable]
    public class Resolution : IResolution
    {
        public Resolution(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; set; }

        public int Y { get; set; }

        public override bool Equals(object obj)
        {
            return obj is IResolution other && other.X == X && other.Y == Y;
        }

        public override int GetHashCode()
        {
            return (X * 397) ^ Y;
        }

        public override string ToString()
        {
            return $"{X}x{Y}";
        }
    }
}
