// Structure of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>
    /// The raster a beam scans: its width and offsets in the scan field, and the resolution (pixels
    /// and bit depth) of the image it makes.
    /// </summary>
    public struct ScanRasterDefinition
    {
        public ScanRasterDefinition(double scanWidth, double scanOffsetX, double scanOffsetY, int width, int height, int depth)
        {
            this.ScanWidth = scanWidth;
            this.ScanOffsetX = scanOffsetX;
            this.ScanOffsetY = scanOffsetY;
            this.Resolution = new ScanResolution(width, height) { Depth = depth };
        }

        public double ScanWidth { get; }

        public double ScanOffsetX { get; }

        public double ScanOffsetY { get; }

        public ScanResolution Resolution { get; }
    }
}
