// Stands in for CoRecoder of the Rendario.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("FCB8E7A6-C0D1-44C1-86BD-A64F4329318E")]
    [CoClass(typeof(CoRecoderClass))]
    public interface CoRecoder : IRecode
    {
    }
}
