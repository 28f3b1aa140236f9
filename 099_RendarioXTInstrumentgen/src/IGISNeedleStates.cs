/*
 * Declares a dual COM interface for a read-only collection of enGISNeedleState values, with the
 * same shape as the heater state collection. Callers can enumerate it, read by index or count,
 * test whether a value belongs to it, and convert between states and names. All of these calls are
 * answered by the COM object.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("E904ECC5-FFF3-411C-A8A2-D50FB527C05F")]
    [TypeLibType(4160)]
    [ComImport]
    public interface IGISNeedleStates : IEnumerable
    {
        /// <summary>
        /// Enumeration uses the standard DispId -4, and the custom marshaler turns the IEnumVARIANT
        /// returned by COM into an IEnumerator so that foreach works.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(0)]
        enGISNeedleState this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] get; }
        [DispId(2)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }
        /// <summary>
        /// SpecialName marks the get_ methods as accessors of parameterized COM properties, which
        /// C# can only call as methods.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        enGISNeedleState get_StateByName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [SpecialName]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsStateMember([In] enGISNeedleState State);
        /// <summary>
        /// The returned name comes back as a BSTR and is marshaled to a .NET string.
        /// </summary>
        [SpecialName]
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In] enGISNeedleState State);
    }
}
