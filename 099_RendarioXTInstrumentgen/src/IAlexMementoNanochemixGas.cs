/*
 * Reads one gas item as a COM section: a BSTR label, a state enumeration, and actual and target
 * pairs for temperature and pressure. Each value is fetched from the native object on every get.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [Guid("07843978-BBD0-448D-B6C4-3191458303FE")]
    [TypeLibType(4288)]
    [ComImport]
    public interface IAlexMementoNanochemixGas : IMementoSection
    {
        [DispId(1)]
        IMementoItems Items
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        IMementoItem Find([MarshalAs(UnmanagedType.BStr), In] string Name);

        /// <summary>
        /// The Name method takes an item and returns its string, unlike the parameterless Name_2
        /// property below, which has its own DispId and slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string Name([MarshalAs(UnmanagedType.Interface), In] IMementoItem pIItem);

        [DispId(1610809344)]
        string Name_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1610809344)]
            get;
        }

        [DispId(1610809345)]
        enNanochemixGasState State
        {
            [DispId(1610809345)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Actual and target values are separate doubles with no stored difference, so the caller
        /// must compute any deviation; for example, a target of 25 minus an actual of 20.5 gives
        /// 4.5.
        /// </summary>
        [DispId(1610809346)]
        double ActualTemperature
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809346)]
            get;
        }

        [DispId(1610809347)]
        double TargetTemperature
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809347)]
            get;
        }

        [DispId(1610809348)]
        double ActualPressure
        {
            [DispId(1610809348)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1610809349)]
        double TargetPressure
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809349)]
            get;
        }
    }
}
