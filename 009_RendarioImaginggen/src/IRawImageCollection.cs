/*
 * Declares a dual COM interface for a collection of IRawImage objects. Count reports its size, Add
 * passes an image in, and enumeration uses the COM object's enumerator at the standard new-enum
 * dispatch id -4. Deriving from IEnumerable lets foreach walk the collection, with the custom
 * marshaler turning the COM enumerator into an IEnumerator.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("70FF0FCE-1183-4926-8FE1-7F6343003FD1")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRawImageCollection : IEnumerable
    {
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// The result is marshaled as a VARIANT, so the caller gets a plain object and must check
        /// its runtime type before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Add([In, MarshalAs(UnmanagedType.Interface)] IRawImage pIRawImage);

        /// <summary>
        /// new hides IEnumerable.GetEnumerator, so the call goes to dispatch id -4 on the COM
        /// object instead of to a managed implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// Shares dispatch id -4 with GetEnumerator and applies the same enumerator marshaler to
        /// its value.
        /// </summary>
        [DispId(-4)]
        IEnumerator _NewEnum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(-4)]
            [param: In]
            [param: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
            set;
        }
    }
}
