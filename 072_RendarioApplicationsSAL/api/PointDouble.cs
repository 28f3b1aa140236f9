// Point of the microscope access layer that no part holds: two coordinates as numbers.
namespace Rendario.Applications.SAL
{
    public class PointDouble
    {
        public PointDouble(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }
    }
}
