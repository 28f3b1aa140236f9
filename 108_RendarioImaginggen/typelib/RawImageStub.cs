// Stands in for RawImageStub of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("A9E900C0-8C17-432E-87F7-6FCD9F908215")]
    [CoClass(typeof(RawImageStubClass))]
    public interface RawImageStub : IRawImageStub
    {
    }
}
