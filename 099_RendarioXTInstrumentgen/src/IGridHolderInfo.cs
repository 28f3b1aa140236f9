/*
 * Exposes read-only details of a single grid holder: its ID string, its sample string, and the
 * GridInfo entries that belong to it, through an IUnknown-only COM interface.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(256)]
    [Guid("05587158-5FB5-41D5-A6F2-7C025EFB1681")]
    [ComImport]
    public interface IGridHolderInfo
    {
        [DispId(1610678272)]
        string gridHolderID { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1610678273)]
        string GridHolderSample { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// This member is a read-only property that returns an array of GridInfo, even though its
        /// name reads like a method.
        /// </summary>
        [DispId(1610678274)]
        GridInfo[] GetGridsForHolder { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
