// Stand-in for DoublePoint of the outside Rendario.AppliedMath library: a point with double coordinates that a matrix transforms.
namespace Rendario.AppliedMath
{
    public struct DoublePoint
    {
        public DoublePoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }
    }
}
