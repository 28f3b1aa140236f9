/*
 * Declares a dual COM interface for a read-only collection of enGenericMode values, with the same
 * shape as the GIS state collections. Callers can enumerate it, read by index, get the count, and
 * map between modes and their names. The method names still use "State" even though the values are
 * modes.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;

    [Guid("A31E2377-552E-4A81-AAAB-C4D91EBC66E3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    [TypeLibType(4160)]
    public interface IGenericModes : IEnumerable
    {
        /// <summary>
        /// The custom marshaler exposes the IEnumVARIANT under DispId -4 as an IEnumerator, so a
        /// foreach loop works over the modes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        IEnumerator GetEnumerator();
        [DispId(0)]
        enGenericMode this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] get; }
        [DispId(2)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }
        /// <summary>
        /// These SpecialName get_ methods are parameterized COM properties that C# sees as methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(3)]
        enGenericMode get_StateByName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [SpecialName]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsStateMember([In] enGenericMode State);
        [DispId(5)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In] enGenericMode State);
    }
}
