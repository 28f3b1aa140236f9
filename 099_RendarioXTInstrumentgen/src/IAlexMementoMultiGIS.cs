/*
 * Gives read-only COM access to a section holding a count and four unit items, each returned as
 * its own section interface and wrapped by the runtime.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// TypeLibType 4288 combines the dual, nonextensible and dispatchable flags, so members can be
    /// reached by vtable slot or by DispId through IDispatch.
    /// </summary>
    [Guid("ABE97F23-4CFD-4148-A7CE-2013ED7E187B")]
    [TypeLibType(4288)]
    [ComImport]
    public interface IAlexMementoMultiGIS : IMementoSection
    {
        [DispId(1)]
        IMementoItems Items
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Find takes the name as a BSTR and returns an interface pointer; what comes back for an
        /// unknown name is decided by the native object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IMementoItem Find([MarshalAs(UnmanagedType.BStr), In] string Name);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Name([MarshalAs(UnmanagedType.Interface), In] IMementoItem pIItem);

        /// <summary>
        /// Count is a separate getter, and nothing here ties its value to how many of MGIS1 to
        /// MGIS4 return an object, so each unit must be checked on its own.
        /// </summary>
        [DispId(1610809344)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809344)]
            get;
        }

        [DispId(1610809345)]
        IAlexMementoMGISUnit MGIS1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809345)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610809346)]
        IAlexMementoMGISUnit MGIS2
        {
            [DispId(1610809346)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610809347)]
        IAlexMementoMGISUnit MGIS3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809347)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610809348)]
        IAlexMementoMGISUnit MGIS4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809348)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
