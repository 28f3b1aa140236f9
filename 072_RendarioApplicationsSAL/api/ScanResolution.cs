// Scan resolution of the microscope access layer that no part holds: width and height in pixels, and the bit depth its callers hand on with them.
namespace Rendario.Applications.SAL
{
    public class ScanResolution
    {
        /// <summary>The resolution of no image, which callers start from before they read one.</summary>
        public static readonly ScanResolution NULL = new ScanResolution(0, 0);

        public ScanResolution(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public ScanResolution(int width, int height, int depth) : this(width, height)
        {
            Depth = depth;
        }

        public int Width { get; }

        public int Height { get; }

        public int Depth { get; set; }

        public override bool Equals(object obj)
        {
            return obj is ScanResolution other && other.Width == Width && other.Height == Height && other.Depth == Depth;
        }

        public override int GetHashCode()
        {
            return (Width * 397) ^ Height ^ (Depth << 24);
        }

        public override string ToString()
        {
            return Width + "x" + Height;
        }
    }
}
