/*
 * Declares a COM interface over a read-only set of specimen shape states. Every member is
 * implemented by the runtime, and each call is passed on to the COM object behind the interface.
 * Callers can do four things: enumerate the states, read one by index, count them, and convert
 * between a state and its name in either direction. They can also test whether a value belongs to
 * the set.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("3B210E71-8E97-413B-996C-1CF010CD9E79")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface ISpecimenShapeStates : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM id for the new-enumerator member. The custom marshaler
        /// wraps the COM enumerator it returns as a .NET IEnumerator, which is what lets foreach
        /// work on this interface.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(global::System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();
        
        [DispId(0)]
        enSpecimenShapeType this[[In()] int Index]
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
        /// SpecialName with a get_ prefix marks these three members as accessors of parameterized
        /// properties, which C# can only call as ordinary methods.
        /// </summary>
        [DispId(3)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        enSpecimenShapeType get_StateByName([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispId(4)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_IsStateMember([In()] enSpecimenShapeType State);
        
        [DispId(5)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In()] enSpecimenShapeType State);
    }
}
