/*
 * Describes a section as a COM interface that hands out one nozzle item and six gas items, each of
 * which is itself a section with the shared Items, Find and Name members. Every property is
 * getter-only and marshalled as a COM interface, so the caller receives runtime-wrapped objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Because the type is ComImport with this Guid, casting a COM object to it makes the runtime
    /// query that interface ID, and a native object without it fails the cast.
    /// </summary>
    [Guid("E5331259-BE3C-4B75-A0C8-630F46C7172F")]
    [TypeLibType(4288)]
    [ComImport]
    public interface IAlexMementoNanochemix : IMementoSection
    {
        [DispId(1)]
        IMementoItems Items
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The first three members mirror the base section in order and in DispIds 1 to 3, since
        /// COM interop does not carry inherited slots over on its own.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        IMementoItem Find([MarshalAs(UnmanagedType.BStr), In] string Name);

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        string Name([MarshalAs(UnmanagedType.Interface), In] IMementoItem pIItem);

        [DispId(1610809344)]
        IAlexMementoNanochemixNozzle Nozzle
        {
            [DispId(1610809344)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Gas1 to Gas6 are fixed slots with consecutive DispIds after the Nozzle id, so Gas1 uses
        /// 1610809345 and Gas6 uses 1610809350.
        /// </summary>
        [DispId(1610809345)]
        IAlexMementoNanochemixGas Gas1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809345)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610809346)]
        IAlexMementoNanochemixGas Gas2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809346)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610809347)]
        IAlexMementoNanochemixGas Gas3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809347)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610809348)]
        IAlexMementoNanochemixGas Gas4
        {
            [DispId(1610809348)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610809349)]
        IAlexMementoNanochemixGas Gas5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610809349)]
            get;
        }

        [DispId(1610809350)]
        IAlexMementoNanochemixGas Gas6
        {
            [DispId(1610809350)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
