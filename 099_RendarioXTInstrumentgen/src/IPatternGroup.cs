/*
 * Declares the COM interface for a group of shapes, which is itself a shape and can be enumerated.
 * Add and Remove change the members, Ungroup breaks the group up, and Clone returns the copy typed
 * as the base shape interface.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    using System.Collections;
    
    [ComImport()]
    [Guid("7B7BC6E9-16AA-4443-BF98-1A9F319BEEFD")]
    [TypeLibType(((short)(4160)))]
    public interface IPatternGroup : IPatternShape, System.Collections.IEnumerable {
        
        /// <summary>
        /// The new keyword redeclares Clone at DispId 18 on this interface, and callers cast the
        /// returned IPatternShape to the specific shape type they need.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPatternShape Clone();
        
        /// <summary>
        /// The standard enumerator member, DispId -4, is exposed as IEnumerator through the custom
        /// marshaler, so foreach visits the shapes in the group.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(global::System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
        
        /// <summary>
        /// Takes any IPatternShape, passed as an interface pointer, so shapes made by the factory,
        /// and other groups, can be added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(258)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] IPatternShape pShape);
        
        /// <summary>
        /// Removes a member by its int item value, not by shape reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(259)]
        void Remove([In()] int Item);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so callers learn the result only from the
        /// group's later state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(260)]
        void Ungroup();
    }
}
