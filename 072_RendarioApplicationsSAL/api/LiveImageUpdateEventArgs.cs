// Event data of the microscope access layer that no part holds: one update of a live image, with the pixel buffer,
// its size, depth and stride, the part of the frame that changed, and whether the frame is complete.
using System;
using System.Drawing;

namespace Rendario.Applications.SAL
{
    public class LiveImageUpdateEventArgs : System.EventArgs
    {
        public IntPtr Buffer { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int PixelDepth { get; set; }

        public int Stride { get; set; }

        public bool IsEndOfFrame { get; set; }

        public Rectangle DirtyRectangle { get; set; }
    }
}
