// Stand-in for MatrixD of the outside Rendario.AppliedMath library: a 2 x 2 matrix of doubles that maps points.
namespace Rendario.AppliedMath
{
    public class MatrixD
    {
        public MatrixD(double m11, double m12, double m21, double m22)
        {
            M11 = m11;
            M12 = m12;
            M21 = m21;
            M22 = m22;
        }

        public double M11 { get; }

        public double M12 { get; }

        public double M21 { get; }

        public double M22 { get; }

        public static DoublePoint operator *(MatrixD matrix, DoublePoint point)
        {
            return new DoublePoint(matrix.M11 * point.X + matrix.M12 * point.Y, matrix.M21 * point.X + matrix.M22 * point.Y);
        }
    }
}
