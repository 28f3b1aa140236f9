/*
 * Reads an optical section through COM, covering availability and activity flags, two illumination
 * flags, a zoom factor and a field-of-view item with its own interface. Each getter crosses to the
 * native object, so repeated reads may return different values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [Guid("3A12828F-2045-493E-A2F6-AB686DFD4C10")]
    [TypeLibType(4288)]
    [ComImport]
    public interface IAlexMementoOM : IMementoSection
    {
        [DispId(1)]
        IMementoItems Items
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IMementoItem Find([MarshalAs(UnmanagedType.BStr), In] string Name);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string Name([MarshalAs(UnmanagedType.Interface), In] IMementoItem pIItem);

        /// <summary>
        /// These bool getters carry no MarshalAs attribute, so the COM interop default for bool
        /// applies, which is a VARIANT_BOOL.
        /// </summary>
        [DispId(1610809344)]
        bool Available
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809344)]
            get;
        }

        [DispId(1610809345)]
        bool Active
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809345)]
            get;
        }

        /// <summary>
        /// Available, Active and the two illumination flags are independent getters, and nothing in
        /// the interface forces Active to be false when Available is false.
        /// </summary>
        [DispId(1610809346)]
        bool FiberIllumination
        {
            [DispId(1610809346)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1610809347)]
        bool LEDIllumination
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809347)]
            get;
        }

        [DispId(1610809348)]
        double ZoomFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809348)]
            get;
        }

        /// <summary>
        /// FieldOfView returns a separate section object rather than two numbers, so its sizes are
        /// read through that interface.
        /// </summary>
        [DispId(1610809349)]
        IAlexMementoSizeXY FieldOfView
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610809349)]
            get;
        }
    }
}
