/*
 * Declares the COM interface for a collection of pattern lists, whose only member lets .NET code
 * enumerate it.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    using System.Collections;
    
    [ComImport()]
    [Guid("359DD232-E1F7-4723-9AC9-BF065853AFFE")]
    [TypeLibType(((short)(4160)))]
    public interface IPatternLists : System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard enumerator member, and the custom marshaler adapts
        /// IEnumVARIANT to IEnumerator so foreach works.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(global::System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
    }
}
