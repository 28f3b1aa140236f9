// Stand-in for PointUInt of the outside Rendario.Common.Metadata library: a pair of unsigned whole numbers, such as an image size.
namespace Rendario.Common.Metadata
{
    public struct PointUInt
    {
        public PointUInt(uint x, uint y)
        {
            X = x;
            Y = y;
        }

        public uint X { get; set; }

        public uint Y { get; set; }
    }
}
