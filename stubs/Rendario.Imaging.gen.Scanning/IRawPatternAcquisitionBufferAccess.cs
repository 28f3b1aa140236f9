// Stands in for IRawPatternAcquisitionBufferAccess of the imaging library's Rendario.Imaging.gen.Scanning type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen.Scanning
{
    public interface IRawPatternAcquisitionBufferAccess
    {
        void GetPixelRange(int first, int last, out IntPtr pixels, out nint count);
    }
}
