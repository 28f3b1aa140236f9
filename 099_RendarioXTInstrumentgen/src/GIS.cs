/*
 * Exposes a COM GIS collection and its ports to .NET. GisClass is a countable, indexable
 * collection of IGISPort items that foreach can walk because its enumerator is marshaled from the
 * COM enumerator. GISPortClass reports a port's gas type, location, heater and valve states,
 * lifetime figures and temperature, and raises events through its events interface.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("1FC2EF04-FE2D-4B60-B37C-64D6895D529B")]
    [ClassInterface(ClassInterfaceType.None)]
    public class GisClass : IGIS, Gis, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM identifier for a new enumerator; the custom marshaler
        /// turns the returned IEnumVARIANT into an IEnumerator, so foreach over GisClass works.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern IGISPort this[int index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IGISPortEvents\0\0")]
    [Guid("19BC710E-EB67-439B-B70D-70A224E27966")]
    public class GISPortClass : IGISPort, GISPort, IGISPortEvents_Event
    {
        /// <summary>
        /// Gas is passed by reference but marked [In], so the caller's string goes to the COM side
        /// as a BSTR and is not copied back.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void New([In][MarshalAs(UnmanagedType.BStr)] ref string Gas);
        public virtual extern string GasType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Location { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern enGISHeaterState HeatState { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern Rendario.XT.Common.gen.ControlItemBoolean Valve { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern enGISValveState ValveState { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int LifeTime { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int ExpectedLifeTimeLeft { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Typed as object because the COM side returns a VARIANT; callers must check the runtime
        /// type before converting it.
        /// </summary>
        public virtual extern object Temperature { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Explicit values 1 and 0xA (10) are event identifiers and must equal the numbers the COM side
    /// uses.
    /// </summary>
    public enum Holder2EventIDs
    {
        event_OnSamplesListChanged = 0x1,
        event_OnSamplesListAccessibleChanged = 0xA,
    }

}
