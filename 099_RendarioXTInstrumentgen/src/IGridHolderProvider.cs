/*
 * Lists grid holder names for a holder and returns one holder's details as IGridHolderInfo, looked
 * up by the holder name and the grid holder name. Both calls go through an IUnknown-only
 * interface.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("37B4D37E-8DEB-4D11-947C-10AF915DFE90")]
    [TypeLibType(256)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IGridHolderProvider
    {
        /// <summary>
        /// The result is a string array, and its names can be passed back as gridHolder to
        /// GetGridHolder.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        string[] GetGridsHoldersForHolder([In, MarshalAs(UnmanagedType.BStr)] string Holder);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IGridHolderInfo GetGridHolder([In, MarshalAs(UnmanagedType.BStr)] string Holder, [In, MarshalAs(UnmanagedType.BStr)] string gridHolder);
    }
}
