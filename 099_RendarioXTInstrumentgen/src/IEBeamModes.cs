/*
 * Declares a COM collection of enEBeamMode values that can be indexed, counted, enumerated with
 * foreach and mapped between names and states. With no InterfaceType attribute it binds as a dual
 * interface, so the declaration order fixes the vtable slots.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Collections;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("4B340051-9B1B-4899-96B5-6CAAAA8B7A90")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IEBeamModes : IEnumerable
    {
        
        /// <summary>
        /// DispId -4 is the standard new-enumerator id. The custom marshaler wraps the COM
        /// enumerator that is returned as an IEnumerator, which is what lets foreach walk the
        /// collection.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispId 0 makes this indexer the default member for late-bound callers, so they can write
        /// the index without naming a property.
        /// </summary>
        [DispId(0x00000000)]
        enEBeamMode this[[In()] int Index]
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
        /// SpecialName marks these three as parameterised property getters in the type library.
        /// From C# they are called as methods, and the name travels as a BSTR.
        /// </summary>
        [DispId(0x00000003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        enEBeamMode get_StateByName([MarshalAs(UnmanagedType.BStr), In()] string Name);
        
        [DispId(0x00000004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        bool get_IsStateMember([In()] enEBeamMode State);
        
        [DispId(0x00000005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In()] enEBeamMode State);
    }
}
