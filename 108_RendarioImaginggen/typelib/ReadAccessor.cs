// Stands in for ReadAccessor of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("AFE367E6-3B7F-4125-8FFB-6DA650C0FAC0")]
    [CoClass(typeof(ReadAccessorClass))]
    public interface ReadAccessor : IReadAccessor
    {
    }
}
