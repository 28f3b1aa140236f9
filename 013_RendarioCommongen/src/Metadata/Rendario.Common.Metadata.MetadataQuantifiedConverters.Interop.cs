/*
 * Declares COM interfaces through which managed code reads and writes acquisition metadata held by
 * an unmanaged object model: acquisition timing and ids, analytical detector settings and counts,
 * aperture properties, and an aperture collection that can be enumerated or asked to create a new
 * aperture. None of these members has a managed body. Each accessor is a runtime-provided
 * InternalCall stub, so every get or set is forwarded to the COM object that the runtime wraps.
 * Strings cross as BSTRs, the optional wrapper types as interface pointers, and the single
 * DateTime as an OLE Automation DATE. ComImport interfaces bind by vtable slot and by dispatch id,
 * so the declared order of members and accessors and every DispId value must match the unmanaged
 * definition.
 */
namespace Rendario.Common.gen.Metadata
{
    using Rendario.Common;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using RENDARIO=Rendario.Common.gen;
    
    
    /// <summary>
    /// Encapsulates acquisition information for a scan or dataset.
    /// </summary>
    [ComImport()]
    [Guid("EA7AEE35-9618-48DC-979B-90DB3230D9E9")]
    public interface IAcquisition
    {
        
        /// <summary>
        /// Start date and time of the acquisition.
        /// </summary>
        [DispId(0x60020000)]
        RENDARIO.OptionalDate AcquisitionStartDatetime
        {
            // The getter and setter share one DispId, which is the usual COM pairing of a property
            // get and put under IDispatch. The returned interface pointer is wrapped in a runtime
            // callable wrapper, which holds a reference on the unmanaged object until that wrapper
            // is released or collected.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020000)]
            get;
            // In() marshals the argument only toward the callee, so the reference held by the
            // caller is not replaced after the call. The wrapped object itself is shared by
            // pointer, so changes made through its own members remain visible on both sides.
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020000)]
            set;
        }
        
        /// <summary>
        /// Start date/time of the acquisition when saved as a single date/time value.
        /// </summary>
        [DispId(0x60020002)]
        System.DateTime AcquisitionDatetime
        {
            // With no MarshalAs override, a DateTime crosses as an OLE Automation DATE. That is a
            // double counting days from a fixed epoch, with the time of day as the fraction, so
            // 1.5 means one day and twelve hours after the epoch.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020002)]
            get;
            // A DATE carries no time-zone or kind field, so a DateTimeKind set on the value passed
            // here does not reach the unmanaged side. A value read back through the getter arrives
            // with kind Unspecified.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020002)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// ID of the dataset, object or acquisition.
        /// </summary>
        [DispId(0x60020004)]
        RENDARIO.OptionalGuid AcquisitionId
        {
            // The id is not passed as a 16-byte GUID value but as an interface pointer to an
            // OptionalGuid object, so the getter returns a wrapper object rather than a struct
            // copy.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020004)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020004)]
            set;
        }
        
        /// <summary>
        /// Type of the beam used for the acquisition
        /// </summary>
        [DispId(0x60020006)]
        string BeamType
        {
            // The getter receives a length-prefixed BSTR, which the marshaller copies into a
            // managed string and then frees. A null BSTR becomes a null string.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020006)]
            get;
            // For the setter, the marshaller allocates a temporary BSTR copy of the string for the
            // duration of the call and frees it afterwards. A null string is passed as a null
            // BSTR.
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020006)]
            set;
        }
        
        /// <summary>
        /// Description or type of the column used for the acquisition
        /// </summary>
        [DispId(0x60020008)]
        RENDARIO.OptionalString ColumnType
        {
            // Unlike BeamType, this property uses the OptionalString wrapper instead of a BSTR, so
            // the text travels inside a separate COM object reached by interface pointer.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020008)]
            get;
            // Only the interface pointer is handed over here; the string inside the wrapper is not
            // copied by this call.
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020008)]
            set;
        }
        
        /// <summary>
        /// SourceType has the same BSTR get and put shape as BeamType. It takes the last DispId of
        /// this interface, two past ColumnType's, continuing the step of two between consecutive
        /// properties.
        /// </summary>
        [DispId(0x6002000A)]
        string SourceType
        {
            // Returned as a BSTR and converted to a managed string in the same way as BeamType's
            // getter.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6002000A)]
            get;
            // Setter marshalling matches BeamType: a temporary BSTR for the call, and null maps to
            // a null BSTR.
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6002000A)]
            set;
        }
    }
    
    /// <summary>
    /// Specifies a particular detector used in the acquisition of analytical data.
    /// </summary>
    [ComImport()]
    [Guid("DB468B37-9800-45B4-B88B-43F76AA140FD")]
    public interface IAnalyticalDetector : IDetector
    {
        
        /// <summary>
        /// Name of the detector (e.g. "Sapphire", "Omega", "X-Max", etc.).
        /// </summary>
        [DispId(0x60020000)]
        string DetectorName
        {
            // The first four DispIds here repeat the numbers used in IAcquisition. Dispatch ids
            // only need to be unique within one interface, so these do not clash with members of
            // other interfaces.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020000)]
            get;
            // The detector name is a plain BSTR, unlike DetectorType below, which uses the
            // OptionalString wrapper.
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020000)]
            set;
        }
        
        /// <summary>
        /// Type of the detector (e.g "STEM-BF", "HAADF", etc.).
        /// </summary>
        [DispId(0x60020002)]
        RENDARIO.OptionalString DetectorType
        {
            // The returned OptionalString is a COM object reached by pointer, so reading it gives
            // a wrapper rather than the text directly.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020002)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020002)]
            set;
        }
        
        /// <summary>
        /// Whether the detector is currently inserted or not.
        /// </summary>
        [DispId(0x60020004)]
        RENDARIO.OptionalBool Inserted
        {
            // OptionalBool is carried by interface pointer rather than as a VARIANT_BOOL, so the
            // flag lives inside the wrapper object.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020004)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020004)]
            set;
        }
        
        /// <summary>
        /// Whether the detector is currently enabled or not.
        /// </summary>
        [DispId(0x60020006)]
        RENDARIO.OptionalBool Enabled
        {
            // Same OptionalBool interface-pointer marshalling as Inserted, with the next DispId in
            // the 0x6002 group.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020006)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020006)]
            set;
        }
        
        /// <summary>
        /// Mix contribution of the detector used for hypermap acquisition or such.
        /// </summary>
        [DispId(0x60030000)]
        RENDARIO.OptionalFloat MixContribution
        {
            // The DispIds switch from the 0x6002 group to 0x6003 here and continue in steps of two
            // through ElectronicsNoise. Late-bound callers invoke members by these numbers, so
            // changing one breaks IDispatch calls even when the vtable order is kept.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030000)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030000)]
            set;
        }
        
        /// <summary>
        /// Elevation angle of the detector.
        /// </summary>
        [DispId(0x60030002)]
        RENDARIO.OptionalFloat ElevationAngle
        {
            // Every floating-point field from here on uses the OptionalFloat wrapper, so each
            // getter returns an interface pointer, not a raw float.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030002)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030002)]
            set;
        }
        
        /// <summary>
        /// Azimuth angle of the detector.
        /// </summary>
        [DispId(0x60030004)]
        RENDARIO.OptionalFloat AzimuthAngle
        {
            // Same OptionalFloat get and put shape as ElevationAngle, one DispId step later.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030004)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030004)]
            set;
        }
        
        /// <summary>
        /// The solid angle in sterad covered by the detector.
        /// </summary>
        [DispId(0x60030006)]
        RENDARIO.OptionalFloat CollectionAngle
        {
            // Per the summary, the wrapped number is a solid angle in steradians; the interface
            // itself carries no unit.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030006)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030006)]
            set;
        }
        
        /// <summary>
        /// The dispersion of the detector in units per channel.
        /// </summary>
        [DispId(0x60030008)]
        RENDARIO.OptionalFloat Dispersion
        {
            // Per the summary, the value is in units per channel. For example, a dispersion of 10
            // across 5 channels spans 50 units.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030008)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030008)]
            set;
        }
        
        /// <summary>
        /// The demanded total pulse process time.
        /// </summary>
        [DispId(0x6003000A)]
        RENDARIO.OptionalFloat PulseProcessTime
        {
            // Another OptionalFloat passed by interface pointer; the getter yields the wrapper
            // object held by the unmanaged side.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6003000A)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6003000A)]
            set;
        }
        
        /// <summary>
        /// The recorded duration of the acquisition.
        /// </summary>
        [DispId(0x6003000C)]
        RENDARIO.OptionalFloat RealTime
        {
            // RealTime and LiveTime below are separate OptionalFloat properties with adjacent
            // DispIds.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6003000C)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6003000C)]
            set;
        }
        
        /// <summary>
        /// The effective duration of the acquisition.
        /// </summary>
        [DispId(0x6003000E)]
        RENDARIO.OptionalFloat LiveTime
        {
            // Read the same way as RealTime, through its own wrapper object.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6003000E)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6003000E)]
            set;
        }
        
        /// <summary>
        /// The number of counts at the detector input.
        /// </summary>
        [DispId(0x60030010)]
        RENDARIO.OptionalFloat InputCountRate
        {
            // Input and output count rates use adjacent DispIds and the same OptionalFloat
            // marshalling.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030010)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030010)]
            set;
        }
        
        /// <summary>
        /// The number of counts at the detector output.
        /// </summary>
        [DispId(0x60030012)]
        RENDARIO.OptionalFloat OutputCountRate
        {
            // Same OptionalFloat interface-pointer marshalling as InputCountRate.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030012)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030012)]
            set;
        }
        
        /// <summary>
        /// The raster size of the acquisition expressed as floating point
        /// </summary>
        [DispId(0x60030014)]
        RENDARIO.OptionalSize2DFloat Binning
        {
            // The raster size is held in a two-dimensional float size wrapper, so fractional sizes
            // such as 1.5 by 2 can be represented.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030014)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030014)]
            set;
        }
        
        /// <summary>
        /// Indicates the state of the shutter.
        /// </summary>
        [DispId(0x60030016)]
        AnalyticalDetector_ShutterState ShutterState
        {
            // ShutterState is an enum with no MarshalAs, so it crosses as its underlying integer.
            // A number returned by the unmanaged side that matches no named member still arrives,
            // cast to the enum type.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030016)]
            get;
            // In() on the setter passes the enum's integer value by value into the call.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030016)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Offset Energy of the analytical detector.
        /// </summary>
        [DispId(0x60030018)]
        RENDARIO.OptionalFloat OffsetEnergy
        {
            // OffsetEnergy and ElectronicsNoise are the last two OptionalFloat members of this
            // interface, continuing the 0x6003 DispId group.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030018)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60030018)]
            set;
        }
        
        /// <summary>
        /// Electronics Noise of the analytical detector.
        /// </summary>
        [DispId(0x6003001A)]
        RENDARIO.OptionalFloat ElectronicsNoise
        {
            // This is the final property of IAnalyticalDetector; adding members after it keeps the
            // existing slots intact, while inserting them earlier shifts every later slot.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6003001A)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6003001A)]
            set;
        }
    }
    
    /// <summary>
    /// Information about an aperture.
    /// </summary>
    [ComImport()]
    [Guid("2B3A950C-33FF-4F0C-8BBB-0B2E6B179F5C")]
    public interface IAperture
    {
        
        /// <summary>
        /// Name (type) of the aperture.
        /// </summary>
        [DispId(0x60020000)]
        RENDARIO.OptionalString Name
        {
            // The aperture name uses the OptionalString wrapper, whereas MechanismType and Type
            // below are plain BSTRs.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020000)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020000)]
            set;
        }
        
        /// <summary>
        /// Index of the aperture in the aperture mechanism. Starts at 1.
        /// </summary>
        [DispId(0x60020002)]
        int Number
        {
            // Number is a plain int marshaled as a 32-bit integer with no Optional wrapper, so the
            // getter always returns a value. The summary says counting starts at 1, so the third
            // position in a mechanism is 3.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020002)]
            get;
            // In() marks the int as input only; the setter has no return path for a changed value.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020002)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Name of the aperture mechanism. Could be e.g. 'condenser', 'objective', or 'selected area'.
        /// </summary>
        [DispId(0x60020004)]
        string MechanismType
        {
            // MechanismType is a plain BSTR; the marshaller converts it to a string and frees it,
            // and a null BSTR becomes null.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020004)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020004)]
            set;
        }
        
        /// <summary>
        /// Type of the aperture.
        /// </summary>
        [DispId(0x60020006)]
        string Type
        {
            // Type uses the same BSTR marshalling as MechanismType, with its own DispId.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020006)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020006)]
            set;
        }
        
        /// <summary>
        /// Nominal diameter of the aperture.
        /// </summary>
        [DispId(0x60020008)]
        RENDARIO.OptionalFloat Diameter
        {
            // The nominal diameter is held in an OptionalFloat reached by interface pointer.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020008)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x60020008)]
            set;
        }
        
        /// <summary>
        /// Index of the thick (Z) component (for further clarity in metadata, when multiple same-diameter thin diameter Z-components are available.
        /// </summary>
        [DispId(0x6002000A)]
        RENDARIO.OptionalInt Index
        {
            // Unlike Number, Index uses the OptionalInt wrapper, so it travels as an interface
            // pointer.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6002000A)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6002000A)]
            set;
        }
        
        /// <summary>
        /// Centre position of the aperture is at the intersection of the detector plane with the optical axis. Variations away from the intended position are reported here. This feature is implemented for room temperature apertures only.
        /// </summary>
        [DispId(0x6002000C)]
        RENDARIO.OptionalFloatVector2D PositionOffset
        {
            // The offset is a two-dimensional float vector wrapper. Per the summary, it records
            // the deviation from the optical-axis position, so a zero vector would mean the
            // aperture sits exactly where intended.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6002000C)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0x6002000C)]
            set;
        }
    }
    
    /// <summary>
    /// Collection of the aperture metadata in the metadata hierarchy.
    /// </summary>
    [ComImport()]
    [Guid("A225E1FD-2067-46CC-9FD3-387078FCB32F")]
    [DefaultMember("Item")]
    public interface IApertures : IEnumerable
    {
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM, the standard id for a COM collection's enumerator. The
        /// named custom marshaler adapts the returned IEnumVARIANT into an IEnumerator, so foreach
        /// over IApertures works. The marshaler is found at runtime by its assembly-qualified name,
        /// and the string literals are concatenated into one compile-time constant. The new
        /// modifier hides IEnumerable.GetEnumerator so that this COM-backed version is the one that
        /// gets called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
        
        /// <summary>
        /// Use this function to instance a new aperture object and add it to the hierarchy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60020003)]
        IAperture AddAperture();
    }
}
