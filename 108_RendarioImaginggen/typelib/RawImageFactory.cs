// Stands in for RawImageFactory of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("B7BC66C3-FBB3-456D-AFA1-D185994211D0")]
    [CoClass(typeof(RawImageFactoryClass))]
    public interface RawImageFactory : IRawImageFactory2, IRawImageFactory
    {
    }
}
