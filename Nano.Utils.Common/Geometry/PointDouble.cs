// Nano.Utils.Common.Geometry: a point with double coordinates, as the quad transform uses it.
namespace Nano.Utils.Common.Geometry
{
    public struct PointDouble
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}
