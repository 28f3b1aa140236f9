/*
 * Binds a creatable COM class, identified by the Guid below, to managed code. Constructing
 * FFTClass asks the runtime to create the COM object, and each extern InternalCall member forwards
 * to that object. The public Disconnect and SetResultEncoding serve IFFT2 and callers holding the
 * class. The IFFT members are explicit implementations, so Area, Direction, ResultEncoding and
 * ResultBits are reachable only through an IFFT reference.
 */
using Rendario.Imaging.gen;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Rendario.Imaging.gen
{
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from exposing a class interface of its own, so
    /// callers work only through the listed interfaces.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("B435678E-DAE0-4A1D-854B-2158567021AD")]
    public class FFTClass : IFFT2, FFT, IFFT
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1004)]
        public virtual extern void Disconnect();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void SetResultEncoding([In, ComAliasName("RawImageLib.RawImageEncoding")] RawImageEncoding Encoding, [In] int Bits);

        /// <summary>
        /// Explicit implementation: a call through an IFFT reference lands here, while a call on an
        /// FFTClass variable picks the public Disconnect above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IFFT.Disconnect();

        extern IRectangle IFFT.Area
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        extern FFTDirection IFFT.Direction
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// SetResultEncoding is declared twice, publicly for IFFT2 and explicitly for IFFT, so each
        /// interface has its own member bound to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IFFT.SetResultEncoding([In, ComAliasName("RawImageLib.RawImageEncoding")] RawImageEncoding Encoding, [In] int Bits);

        [ComAliasName("RawImageLib.RawImageEncoding")]
        extern RawImageEncoding IFFT.ResultEncoding
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("RawImageLib.RawImageEncoding")]
            get;
        }

        extern int IFFT.ResultBits
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
