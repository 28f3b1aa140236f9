/*
 * Declares a COM collection of enELensMode values with an index, a count, foreach enumeration and
 * lookups between names and states. Binding is dual by default, so members must stay in this order
 * to keep their vtable slots.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Collections;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("123A9FC2-5B4D-43C6-972F-8DB107E23BF0")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IELensModes : IEnumerable
    {
        
        /// <summary>
        /// The marshaler turns the COM enumerator returned under DispId -4 into an IEnumerator, so
        /// IEnumerable consumers and foreach work on this collection.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispId 0 makes the indexer the default member that late-bound callers reach without a
        /// member name.
        /// </summary>
        [DispId(0x00000000)]
        enELensMode this[[In()] int Index]
        {
            [DispId(0x00000000)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(0x00000002)]
        int Count
        {
            [DispId(0x00000002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The string argument is marshaled as a BSTR, and the call returns the enELensMode
        /// registered under that name.
        /// </summary>
        [DispId(0x00000003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        enELensMode get_StateByName([MarshalAs(UnmanagedType.BStr), In()] string Name);
        
        [DispId(0x00000004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        bool get_IsStateMember([In()] enELensMode State);
        
        /// <summary>
        /// This is the reverse of get_StateByName: it returns the BSTR name of a state as a managed
        /// string.
        /// </summary>
        [DispId(0x00000005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In()] enELensMode State);
    }
}
