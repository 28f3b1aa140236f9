/*
 * Gives read-only COM access to a section that adds one string, the camera type, to the shared
 * section members, with calls routed by the runtime to the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [Guid("C805B9C1-903E-4237-98DF-92578363735D")]
    [ComImport]
    [TypeLibType(4288)]
    public interface IAlexMementoOBeam : IMementoSection
    {
        [DispId(1)]
        IMementoItems Items
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMementoItem Find([MarshalAs(UnmanagedType.BStr), In] string Name);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Name([MarshalAs(UnmanagedType.Interface), In] IMementoItem pIItem);

        /// <summary>
        /// The getter returns a BSTR that interop turns into a managed string; whether it can be
        /// null or empty is left to the native object.
        /// </summary>
        [DispId(1610809344)]
        string CameraType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1610809344)]
            get;
        }
    }
}
