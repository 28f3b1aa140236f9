/*
 * Declares the COM-imported interface describing the instrument behind a data set: acquisition
 * server, control software, manufacturer, identifiers, class, model and host computer.
 * Manufacturer, InstrumentId and ComputerName cross as plain BSTR strings. The other six
 * properties are OptionalString interface pointers.
 */
namespace Rendario.Common.gen.Metadata
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Extends no managed base interface, so AcquisitionServer takes the first slot after the
    /// standard COM methods. The Guid and member order must match the COM definition.
    /// </summary>
    [ComImport, Guid("5018816E-A557-465B-B0EC-018578652EAC")]
    public interface IInstrument
    {
        [DispId(1610743808)]
        OptionalString AcquisitionServer { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(1610743810)]
        OptionalString AcquisitionServerVersion { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(1610743812)]
        OptionalString ControlSoftware { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(1610743814)]
        OptionalString ControlSoftwareVersion { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Ids step by two through all nine properties, from 1610743808 to 1610743824. This reuses
        /// the starting value of IImagingDetector's DetectorName, which is allowed because dispatch
        /// ids only need to be unique within one interface.
        /// </summary>
        [DispId(1610743816)]
        string Manufacturer { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1610743818)]
        string InstrumentId { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1610743820)]
        OptionalString InstrumentClass { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(1610743822)]
        OptionalString InstrumentModel { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(1610743824)]
        string ComputerName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
