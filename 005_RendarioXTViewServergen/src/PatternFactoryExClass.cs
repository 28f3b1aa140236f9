using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
    /// <summary>
    /// The type is a runtime-callable wrapper: the GUID selects the registered COM class,
    /// ClassInterfaceType.None means no class interface is generated, and FCanCreate lets callers
    /// create it with new. Every member is an InternalCall extern, so its behaviour, its failures
    /// and its thread rules come from the COM server and not from this file. DispId values are the
    /// dispatch contract for late-bound callers; renumbering one sends calls to a different factory
    /// method. The sequence skips 8, and CreatePolygon sits apart at 11 under IPatternFactoryEx, so
    /// new members need numbers that are still free. Bind and Connect come from IConnection; this
    /// file does not show whether either must be called before the Create methods.
    /// </summary>
    [ComImport, Guid("1C534333-7D6D-458C-A2B8-5B64BB6CB53B"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class PatternFactoryExClass : Rendario.XT.ViewServer.gen.IPatternFactoryEx, Rendario.XT.ViewServer.gen.PatternFactoryEx, Rendario.XT.ViewServer.gen.IConnection
    {
        #region Methods
        //
        // Summary:
        //     Create a new PatternRectangle object
        //
        // Returns:
        //     The the newly created PatternRectangle object
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern PatternRectangleEx CreateRectangle();

        //
        // Summary:
        //     Create a new PatternCleaningCrossSection object
        //
        // Returns:
        //     The the newly created PatternCleaningCrossSection object
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern PatternCleaningCrossSectionEx CreateCleaningCrossSection();

        //
        // Summary:
        //     Create a new PatternRegularCrossSection object
        //
        // Returns:
        //     The the newly created PatternRegularCrossSection object
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern PatternRegularCrossSectionEx CreateRegularCrossSection();

        //
        // Summary:
        //     Create a new PatternBitmap object
        //
        // Returns:
        //     The the newly created PatternBitmap object
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern PatternBitmapEx CreateBitmap();

        //
        // Summary:
        //     Create a new PatternLine object
        //
        // Returns:
        //     The the newly created PatternLine object
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern PatternLineEx CreateLine();

        //
        // Summary:
        //     Create a new PatternPolyLine object
        //
        // Returns:
        //     The the newly created PatternPolyLine object
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern PatternPolyLineEx CreatePolyLine();

        //
        // Summary:
        //     Create a new PatternCircle object
        //
        // Returns:
        //     The the newly created PatternCircle object
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PatternCircleEx CreateCircle();

        //
        // Summary:
        //     Create a new PatternGroup object
        //
        // Returns:
        //     The the newly created PatternGroup object
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(9)]
        public virtual extern PatternGroupEx CreateGroup();

        //
        // Summary:
        //     Create a new PatternStreamFile object
        //
        // Returns:
        //     The the newly created PatternStreamFile object
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern PatternStreamFileEx CreateStreamFile();

        #endregion
        #region IPatternFactoryEx Members

        //
        // Summary:
        //     Create a new PatternPolygon object
        //
        // Returns:
        //     The newly created PatternPolygon object
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PatternPolygonEx CreatePolygon();

        #endregion
        #region IConnection Members

        //
        // Summary:
        //     Bind aggregate
        //
        // Parameters:
        //   pAggregate:
        //     Aggregate
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Bind([In][MarshalAs(UnmanagedType.IDispatch)] object pAggregate);

        //
        // Summary:
        //     Connect
        //
        // Parameters:
        //   Connection:
        //     Connection string.
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Connect([MarshalAs(UnmanagedType.BStr), In] string Connection);
        #endregion
    }
}
