/*
 * Declares the COM-imported interface through which managed code reads and writes an imaging
 * detector's settings. It extends IDetector with exposure, gain, binning, read-out area, shutter,
 * correction and pixel-size properties. Plain strings cross as BSTRs and optional or structured
 * values as COM interface pointers. ExposureTime and DarkGainCorrectionType carry no MarshalAs.
 * The runtime builds no implementation, so every call is forwarded to the COM object behind the
 * GUID.
 */
namespace Rendario.Common.gen.Metadata
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the interface identifier the COM side registers. Member order here also
    /// fixes the vtable slots, so reordering or inserting members misroutes calls.
    /// </summary>
    [ComImport]
    [Guid("E25C5858-2F28-45CE-A608-22C5F0989098")]
    public interface IImagingDetector : IDetector
    {
        [DispId(1610743808)]
        string DetectorName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1610743810)]
        OptionalString DetectorType { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(1610743812)]
        OptionalBool Inserted { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(1610743814)]
        OptionalBool Enabled { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(1610809344)]
        string ExposureMode { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1610809346)]
        OptionalFloat Gain { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(1610809348)]
        Size2DInt Binning { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(1610809350)]
        RectangleInt ReadOutArea { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Declared without MarshalAs, so it crosses as a plain 8-byte double and, unlike the
        /// OptionalFloat members, has no wrapper around its value.
        /// </summary>
        [DispId(1610809352)]
        double ExposureTime { get; [param: In] set; }
        [DispId(1610809354)]
        OptionalFloat ExposureTime2 { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(1610809356)]
        OptionalFloat PreExposureTime { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(1610809358)]
        OptionalFloat PreExposurePauseTime { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Read-only, and the next id is one higher (1610809361) rather than two, so ids cannot be
        /// recomputed from position.
        /// </summary>
        [DispId(1610809360)]
        IShutters Shutters { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1610809361)]
        ImagingDetector_DarkGainCorrectionType DarkGainCorrectionType { get; [param: In] set; }
        [DispId(1610809363)]
        OptionalFloatVector2D ScintillatorPixelSize { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(1610809365)]
        OptionalFloat PostMagnification { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
