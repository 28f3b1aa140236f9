// Stands in for RawImageDescriptor of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("4380EAFD-EC11-4673-BF6A-206C5B2065B9")]
    [CoClass(typeof(RawImageDescriptorClass))]
    public interface RawImageDescriptor : IRawImageDescriptor
    {
        int Width { get; }

        int Height { get; }

        int Bits { get; }

        int Stride_y { get; }
    }
}
