// Stands in for WriteAccessor of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("99D0CE35-3A4B-4AB1-8CE7-3DD02341AD51")]
    [CoClass(typeof(WriteAccessorClass))]
    public interface WriteAccessor : IWriteAccessor
    {
        System.IntPtr Ptr(int offset);
    }
}
