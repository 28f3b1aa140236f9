// Stands in for RawImageCollection of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("937EF8AB-8953-46B0-8225-5806D83EBE27")]
    [CoClass(typeof(RawImageCollectionClass))]
    public interface RawImageCollection : IRawImageCollection2, IRawImageCollection
    {
    }
}
