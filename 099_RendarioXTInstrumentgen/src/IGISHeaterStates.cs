/*
 * Declares a dual COM interface for a read-only collection of enGISHeaterState values that the COM
 * object behind it fills and answers. Callers can enumerate it with foreach, read by index, get
 * the count, and map between a state and its name in either direction.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;

    [Guid("68A19B3F-2DB4-40EA-BF32-10A8E41A7999")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(4160)]
    [ComImport]
    public interface IGISHeaterStates : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard dispatch ID for enumeration, and the custom marshaler wraps
        /// the IEnumVARIANT returned by COM as a .NET IEnumerator, which is what lets foreach work.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 makes the indexer the default member, so late-bound callers reach it without
        /// naming it.
        /// </summary>
        [DispId(0)]
        enGISHeaterState this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] get; }
        [DispId(2)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }
        /// <summary>
        /// Parameterized COM properties cannot be C# properties, so they appear as get_ methods
        /// marked SpecialName; call them as ordinary methods, for example get_StateByName(name).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(3)]
        enGISHeaterState get_StateByName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [SpecialName]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsStateMember([In] enGISHeaterState State);
        [DispId(5)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In] enGISHeaterState State);
    }
}
