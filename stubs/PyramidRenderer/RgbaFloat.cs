// Stand-in for PyramidRenderer's channel colour: red, green, blue and alpha from 0 to 1.
namespace PyramidRenderer
{
    public struct RgbaFloat
    {
        public RgbaFloat(float r, float g, float b, float a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public float R { get; }
        public float G { get; }
        public float B { get; }
        public float A { get; }
    }
}
