/*
 * Declares the base dual COM interface shared by IFFT, IProfiler and IStat. It holds only
 * Disconnect at dispatch id 1004, which each derived interface redeclares.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("18AAA7E9-5055-46E5-9F8D-8F308EE3D22F")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRawImageFilter
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1004)]
        void Disconnect();
    }
}
