/*
 * Declares the dual COM interface of the display filter, whose one method returns a raw pointer;
 * PreserveSig hands back the native return value rather than turning a failure HRESULT into an
 * exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen.Pipeline
{
    [Guid("5CE58A85-5F44-417B-BD5B-C0843447BE83")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IOpenGlDisplayFilter
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        IntPtr GetDisplayData();
    }
}
