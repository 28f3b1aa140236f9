/*
 * Describes one GIS port through a dual COM interface: its gas, location, heater and valve state,
 * lifetimes and temperature, plus a New call that takes a gas name.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(4160)]
    [Guid("503EFE07-0CF4-47C6-A17E-52C8EDBDDC60")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IGISPort
    {
        /// <summary>
        /// Gas is a by-reference BSTR, so the COM side can write a different string back into the
        /// caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void New([In, MarshalAs(UnmanagedType.BStr)] ref string Gas);
        string GasType { get; }
        string Location { get; }
        enGISHeaterState HeatState { get; }
        Rendario.XT.Common.gen.ControlItemBoolean Valve { get; }
        enGISValveState ValveState { get; }
        int LifeTime { get; }
        int ExpectedLifeTimeLeft { get; }
        /// <summary>
        /// Temperature is typed object, so it arrives as a VARIANT; check its runtime type before
        /// casting it.
        /// </summary>
        object Temperature { get; }
    }
}
