// Stands in for PatternImagePosition of the microscope server's Rendario.XT.Imaging.gen type library, which no part holds: one scan position of a pattern in image pixels, with its beam blank flag; declaration only, written from its callers in the parts.
using System.Runtime.InteropServices;

namespace Rendario.XT.Imaging.gen
{
    [StructLayout(LayoutKind.Sequential)]
    public struct PatternImagePosition
    {
        public double X;

        public double Y;

        public int BeamBlank;
    }
}
