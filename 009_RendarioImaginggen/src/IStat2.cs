/*
 * Declares a dual COM interface, based on IRawImageFilter2, that exposes only Disconnect; none of
 * IStat's statistics can be reached through it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("D62A5A1E-98AB-419F-8D60-121E4EE5C119")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IStat2 : IRawImageFilter2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1004)]
        new void Disconnect();
    }
}
