// Stands in for RawImage of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("4D0A2A89-9600-4E65-9F1D-A6AA74568D04")]
    [CoClass(typeof(RawImageClass))]
    public interface RawImage : IRawImage2, IRawImage
    {
    }
}
