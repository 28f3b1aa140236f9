/*
 * Declares a COM interface over the set of temperature stage bias presets, with the same shape as
 * the specimen shape state set. The interface passes every call to the COM object. It offers
 * iteration, indexed access, a count, and lookups that map a name to a preset and a preset to its
 * name.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("6D7BF101-0F85-4766-A8D9-16248295DD59")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface ITemperatureStageBiasPreset : IEnumerable
    {
        /// <summary>
        /// DispId -4 identifies the standard new-enumerator member. The marshaler turns the
        /// returned COM enumerator into an IEnumerator, so foreach can walk the presets.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(global::System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();
        
        [DispId(0)]
        enTemperatureStageBiasPreset this[[In()] int Index]
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(2)]
        int Count
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// These three are parameterized property accessors, marked by SpecialName and the get_
        /// prefix. They are called as methods from C#. IsStateMember answers whether a given value
        /// is in this set, while the other two translate between a name and a value.
        /// </summary>
        [DispId(3)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        enTemperatureStageBiasPreset get_StateByName([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispId(4)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_IsStateMember([In()] enTemperatureStageBiasPreset State);
        
        [DispId(5)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In()] enTemperatureStageBiasPreset State);
    }
}
