// Stands in for RawImageAddressor of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("954E5CBB-2426-45E2-92FC-C0099A1191FF")]
    [CoClass(typeof(RawImageAddressorClass))]
    public interface RawImageAddressor : IRawImageAddressor
    {
    }
}
