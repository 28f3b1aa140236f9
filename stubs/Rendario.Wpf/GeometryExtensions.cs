// Stand-in for the geometry extensions of the host's WPF library (Rendario.Wpf.Math): a point as a
// geometry.
using System.Windows;
using System.Windows.Media;

namespace Rendario.Wpf.Math
{
    public static class GeometryExtensions
    {
        public static Geometry ToGeometry(this Point point)
        {
            return new EllipseGeometry(point, 0, 0);
        }
    }
}
