/*
 * Binds a COM grid holder provider. Given a holder name, it lists that holder's grid holders as a
 * string array, and it returns the IGridHolderInfo for one named holder and grid holder pair.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("644FC414-5EE3-4F73-B176-85CA7CF3B42D")]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IGridHolderProviderEvents\0\0")]
    public class GridHolderProviderClass : IGridHolderProvider, GridHolderProvider, IGridHolderProviderEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern string[] GetGridsHoldersForHolder([In][MarshalAs(UnmanagedType.BStr)] string Holder);
        /// <summary>
        /// Both names are sent as BSTRs, and the result is returned as a COM interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern IGridHolderInfo GetGridHolder([In][MarshalAs(UnmanagedType.BStr)] string Holder, [In][MarshalAs(UnmanagedType.BStr)] string gridHolder);
    }

}
