/*
 * Declares the base dual COM interface for IFFT2, IProfiler2 and IStat2. Like IRawImageFilter it
 * holds only Disconnect at dispatch id 1004, but under a separate Guid.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("EB74666E-3298-437D-870E-2F878F6ECCAE")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRawImageFilter2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1004)]
        void Disconnect();
    }
}
