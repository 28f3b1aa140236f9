/*
 * Exposes a nozzle item as a COM section whose only addition is a read-only state enumeration.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [Guid("0B136888-E31D-41F5-AA27-AFDF419A4A33")]
    [TypeLibType(4288)]
    [ComImport]
    public interface IAlexMementoNanochemixNozzle : IMementoSection
    {
        [DispId(1)]
        IMementoItems Items
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Find and Name keep DispIds 2 and 3 and their base order so that the vtable lines up with
        /// the native interface, and State then takes the next slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        IMementoItem Find([MarshalAs(UnmanagedType.BStr), In] string Name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(3)]
        string Name([MarshalAs(UnmanagedType.Interface), In] IMementoItem pIItem);

        /// <summary>
        /// The enumeration crosses as its underlying integer, with no conversion declared here.
        /// </summary>
        [DispId(1610809344)]
        enNanochemixNozzleState State
        {
            [DispId(1610809344)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
