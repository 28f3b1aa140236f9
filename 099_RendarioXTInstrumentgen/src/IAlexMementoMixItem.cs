/*
 * Exposes a mix source as a COM section with a ratio and two detector enumerations, all read
 * through getter-only properties that the runtime routes to the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [Guid("7FFF4A68-326E-411B-99D6-83F3AEB405D5")]
    [ComImport]
    [TypeLibType(4288)]
    public interface IAlexMementoMixItem : IMementoSection
    {
        /// <summary>
        /// Items, Find and Name repeat the base section's members in the same order and with
        /// DispIds 1 to 3, so that the vtable matches the native interface.
        /// </summary>
        [DispId(1)]
        IMementoItems Items
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMementoItem Find([MarshalAs(UnmanagedType.BStr), In] string Name);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string Name([MarshalAs(UnmanagedType.Interface), In] IMementoItem pIItem);

        /// <summary>
        /// Ratio crosses as a plain double, and the code sets no range for it.
        /// </summary>
        [DispId(1610809344)]
        double Ratio
        {
            [DispId(1610809344)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1610809345)]
        enDetectorType Detector
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809345)]
            get;
        }

        [DispId(1610809346)]
        enDetectorMode DetectorMode
        {
            [DispId(1610809346)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
