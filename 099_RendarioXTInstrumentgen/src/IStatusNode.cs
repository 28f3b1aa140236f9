/*
 * Declares a COM interface for a status node. It yields two reason texts, one worded for the user
 * and one for service staff. It can also be enumerated with foreach through the marshaled
 * enumerator.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("593EBC14-77DF-45BE-9A87-E1D0D6B635F3")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IStatusNode : IEnumerable
    {
        /// <summary>
        /// Both reasons come back in a single call through out parameters. Each arrives as a BSTR
        /// that the marshaler converts to a .NET string.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetReason([MarshalAs(UnmanagedType.BStr)] out string reasonForUser, 
                       [MarshalAs(UnmanagedType.BStr)] out string reasonForService);
        
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(global::System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();
    }
}
