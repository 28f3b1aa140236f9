/*
 * Declares a smaller dual COM interface, based on IRawImageFilter2, that offers only Disconnect
 * and SetResultEncoding. It uses the same dispatch ids as IFFT, 1004 and 3, and redeclares
 * Disconnect with new so it keeps its slot ahead of SetResultEncoding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("ED0E7E6E-1C22-48B0-8F2A-110FEB17C6C9")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IFFT2 : IRawImageFilter2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1004)]
        new void Disconnect();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void SetResultEncoding([In, ComAliasName("RawImageLib.RawImageEncoding")] RawImageEncoding Encoding, [In] int Bits);
    }
}
