/*
 * Extends ILayer with two dual-interface properties, a BStr Name and a bool Hidden, each using one
 * DispId for both get and set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    [Guid("EAC9DC0B-32B6-4DAF-A1EE-06A5D452A63A")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IOutputLayer : ILayer
    {
        [DispId(10001)]
        String Name
        {
            [DispId(10001)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10001)]
#pragma warning disable 618
            [MethodImpl(MethodImplOptions.InternalCall)]
#pragma warning restore 618
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(10002)]
        bool Hidden { [DispId(10002)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10002)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
