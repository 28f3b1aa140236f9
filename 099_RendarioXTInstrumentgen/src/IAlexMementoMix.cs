/*
 * Declares a read-only COM view of a mix section whose calls the runtime forwards to the native
 * object behind it. It returns an input count and three source items, and each source item exposes
 * its own section interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// COM interop builds the vtable only from members declared on this interface, so the inherited
    /// Items, Find and Name are repeated first in base order; moving or removing any member shifts
    /// every later slot.
    /// </summary>
    [Guid("E9CA859F-3351-4FEF-AA6E-30466613D53A")]
    [ComImport]
    [TypeLibType(4288)]
    public interface IAlexMementoMix : IMementoSection
    {
        [DispId(1)]
        IMementoItems Items
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IMementoItem Find([MarshalAs(UnmanagedType.BStr), In] string Name);

        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string Name([MarshalAs(UnmanagedType.Interface), In] IMementoItem pIItem);

        /// <summary>
        /// From here the DispIds rise by one per member in declaration order, so a member's place
        /// and its id must move together.
        /// </summary>
        [DispId(1610809344)]
        int Inputs
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809344)]
            get;
        }

        [DispId(1610809345)]
        IAlexMementoMixItem Source1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809345)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610809346)]
        IAlexMementoMixItem Source2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809346)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610809347)]
        IAlexMementoMixItem Source3
        {
            [DispId(1610809347)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
