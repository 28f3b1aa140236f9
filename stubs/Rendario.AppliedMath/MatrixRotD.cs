// Stand-in for MatrixRotD of the outside Rendario.AppliedMath library: the matrix that turns points counter-clockwise by an angle in degrees.
using System;

namespace Rendario.AppliedMath
{
    public class MatrixRotD : MatrixD
    {
        public MatrixRotD(double angleInDegrees)
            : base(Cos(angleInDegrees), -Sin(angleInDegrees), Sin(angleInDegrees), Cos(angleInDegrees))
        {
        }

        private static double Cos(double degrees) => Math.Cos(degrees * Math.PI / 180.0);

        private static double Sin(double degrees) => Math.Sin(degrees * Math.PI / 180.0);
    }
}
