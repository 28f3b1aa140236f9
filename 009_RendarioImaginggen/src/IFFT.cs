/*
 * Declares the dual COM interface for configuring and querying an FFTClass object. Area and
 * Direction can be set, the result encoding is given through one call, and ResultEncoding and
 * ResultBits are read-only. Each member forwards to the COM object and carries a dispatch id for
 * late-bound callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("B021B34B-7B26-4260-AE75-561AD0B20D18")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IFFT : IRawImageFilter
    {
        /// <summary>
        /// Redeclared with new because a COM-imported interface does not take its base's vtable
        /// slots, so Disconnect must come first here. Reordering members in this interface would
        /// shift every later slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1004)]
        new void Disconnect();

        [DispId(1)]
        IRectangle Area
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(2)]
        FFTDirection Direction
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }

        /// <summary>
        /// Encoding and Bits go in together in one call. ResultEncoding and ResultBits have no
        /// setters, so this is the only member here that takes these values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void SetResultEncoding([In, ComAliasName("RawImageLib.RawImageEncoding")] RawImageEncoding Encoding, [In] int Bits);

        [ComAliasName("RawImageLib.RawImageEncoding")]
        [DispId(4)]
        RawImageEncoding ResultEncoding
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: ComAliasName("RawImageLib.RawImageEncoding")]
            get;
        }

        [DispId(5)]
        int ResultBits
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
    }
}
