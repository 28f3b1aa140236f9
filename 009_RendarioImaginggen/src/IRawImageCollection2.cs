/*
 * Declares a second collection interface for IRawImage2 objects. It offers Add and enumeration
 * with the same dispatch ids as IRawImageCollection, 2 and -4, but has no Count. foreach works
 * through IEnumerable, and the custom marshaler converts the COM enumerator.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("937EF8AB-8953-46B0-8225-5806D83EBE27")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRawImageCollection2 : IEnumerable
    {
        /// <summary>
        /// Accepts only IRawImage2, unlike IRawImageCollection.Add, which takes IRawImage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Add([In, MarshalAs(UnmanagedType.Interface)] IRawImage2 pIRawImage);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
