// Stand-in for the PointD conversions of the outside Rendario.Drawing library: a point read as the size from the origin to it.
namespace Rendario.Drawing
{
    public static class PointDExtensions
    {
        public static SizeD ToSizeD(this PointD point)
        {
            return new SizeD(point.X, point.Y);
        }
    }
}
