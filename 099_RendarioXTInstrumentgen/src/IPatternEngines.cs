/*
 * Declares the COM interface for a collection of pattern engines, whose only member lets .NET code
 * walk the collection with foreach.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    using System.Collections;
    
    [ComImport()]
    [Guid("7689F49D-5C5B-473A-ABF6-82B0B407E88C")]
    [TypeLibType(((short)(4160)))]
    public interface IPatternEngines : System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard COM enumerator member, and the custom marshaler wraps the
        /// returned IEnumVARIANT as an IEnumerator.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(global::System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
    }
}
