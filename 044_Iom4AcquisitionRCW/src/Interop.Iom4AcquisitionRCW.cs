#pragma warning disable 1591

namespace Iom4AcquisitionRCW {
    
    
    /// <summary>
    /// Interface description
    ///             @brief                  Specifies the underlying device as eligible for calibration.
    ///             </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5D3AA377-F571-4E9F-961F-7ED87963336E")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICalibrationControl {
        
        /// <summary>
        /// DispIdAttribute is only metadata here: on an InterfaceIsIUnknown interface, calls go
        /// through vtable slots taken in declaration order after the three IUnknown slots. This
        /// getter is slot 3, Start is 4, Stop 5, Abort 6 and ExpectedTime 7, so reordering,
        /// inserting or removing a member shifts every later slot and calls the wrong native
        /// method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        CalibrationState State {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The native result arrives as a raw IUnknown and is wrapped in a runtime callable
        /// wrapper. Casting it to a managed interface makes the runtime call QueryInterface, and a
        /// refused cast surfaces as InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Start();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Stop();
        
        /// <summary>
        /// Stop and Abort have identical signatures, so swapping their declarations would still
        /// compile, but each would then call the other's native slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Abort();
        
        /// <summary>
        /// The double comes from the native method's trailing out value; a failing HRESULT is
        /// thrown as an exception, so no value is returned in that case.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        double ExpectedTime();
    }

    
    /// <summary>
    /// Interface ICalibrationControlEvents
    ///             @brief                  Event interface for the calibration control.
    ///             </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("AC54F9C1-1EC7-41B0-B263-98835607316B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICalibrationControlEvents {
        
        /// <summary>
        /// PreserveSig keeps the managed signature exactly as the native one, so no HRESULT is
        /// added or checked for these callbacks. The enum argument crosses as its underlying
        /// integer value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void CalibrationStateChanged([System.Runtime.InteropServices.InAttribute()] CalibrationState newState);
        
        /// <summary>
        /// The description arrives as a BSTR and is turned into a managed string; the integer
        /// progress value is passed through unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ProgressChanged([System.Runtime.InteropServices.InAttribute()] int Progress, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string progressDescription);
    }


    /// <summary>
    /// Both getters return BSTRs that the marshaler turns into managed strings. Name sits in slot 3
    /// and Description in slot 4, in the order declared.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F1BF0B11-0736-448F-9526-418AD61328E4")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICalibrationIdentification {
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        string Name {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        string Description {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }

    
    /// <summary>
    /// Interface description
    ///             @brief                  Provides limits to camera settings and description for the camera sensor and pixels.
    ///             </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F252F19C-EBEB-4CAD-A25E-B5D5AFF34069")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICameraInformation {
        
        /// <summary>
        /// Size2dInt is returned by value, so its managed layout has to match the native structure
        /// field for field, or the values read will be misaligned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        Size2dInt SensorSize {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Physical and calibrated pixel sizes use the same Size2dDouble type, so the two getters
        /// are told apart only by their slot order, 4 and 5.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        Size2dDouble PhysicalPixelSize {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
        Size2dDouble CalibratedPixelSize {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }


    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D7802166-B64B-4301-AC0E-8DBE7AB39388")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICameraParameters {
        
        /// <summary>
        /// The getter returns a SAFEARRAY of VT_RECORD elements, which needs Size2dInt to be known
        /// to COM as a user-defined record. The marshaler builds a new managed array from it, so
        /// editing its elements does not change the device; assign PixelBinning instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        Size2dInt[] SupportedPixelBinningValues {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD)]
            get;
        }
        
        /// <summary>
        /// The getter takes slot 4 and the setter slot 5, because accessors are laid out in the
        /// order they are written, get first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        Size2dInt PixelBinning {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IndexerNameAttribute exposes this indexer under the name SupportsFixedReadoutArea. The
        /// int key is passed by value and the answer is a bool read from the getter's out value.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("SupportsFixedReadoutArea")]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
        bool this[[System.Runtime.InteropServices.InAttribute()] int fixedArea] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// ReadoutArea is a plain int in both directions. Its getter is slot 7 and its setter slot
        /// 8, after the indexer getter in slot 6.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
        int ReadoutArea {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A second int-keyed bool indexer would clash in C# with SupportsFixedReadoutArea, which
        /// has the same parameter list, so this accessor is declared as an ordinary method with
        /// SpecialName. It still occupies its own slot, 9, between the ReadoutArea setter and the
        /// CorrectionMode getter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.CompilerServices.SpecialName]
        bool get_SupportsCorrectionMode([System.Runtime.InteropServices.InAttribute()] int corrMode);

        /// <summary>
        /// The getter and setter of CorrectionMode take slots 10 and 11, the last two in this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020007)]
        int CorrectionMode {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }


    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.GuidAttribute("ABAD318E-88BF-49DF-B80B-A87CA0B02EE0")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICameraViewSettings {
        
        /// <summary>
        /// This is a method rather than a property, and it returns plain ints from a VT_INT
        /// SAFEARRAY. ICameraParameters instead reports binning as Size2dInt pairs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_INT)]
        int[] SupportedBinningValues();
        
        /// <summary>
        /// PixelBinning here is a single int in both directions. It is not the Size2dInt property
        /// of the same name on ICameraParameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        int PixelBinning {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ImageSkipping has only a getter, so it occupies one slot, after the PixelBinning setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
        int ImageSkipping {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }

    
    /// <summary>
    /// Interface description
    ///             @brief                  Interface for a special acquisition with movie recording.
    ///             </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("FEB7CDFA-60AF-4FE5-90D2-F41C318E0CCA")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IContinuousAcquisitionWithMovieRecording {
        
        /// <summary>
        /// C# allows a property to share the name of its enum type. Inside this interface,
        /// RecordingState as a type still resolves to the enum, because the property is used only
        /// where a value is expected.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        RecordingState RecordingState {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The int result is the native method's out value. A failing HRESULT raises an exception
        /// instead of returning a value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        int GetAvailableRecordingLength();
        
        /// <summary>
        /// The interface ID is passed by reference because the native side takes a pointer to a
        /// GUID. InAttribute marks it input-only, so the caller's Guid is not written back.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("SupportsRecordingSettings")]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
        bool this[[System.Runtime.InteropServices.InAttribute()] in System.Guid iid] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Unlike the indexer, whose in parameter accepts any Guid expression, this ref parameter
        /// requires a variable and the ref keyword at the call site. Both reach native code as a
        /// pointer to the GUID. The result is an IUnknown that callers cast to the interface they
        /// need.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateRecordingSettings([System.Runtime.InteropServices.InAttribute()] ref System.Guid iid);
    }


    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D8F71256-DDF4-4F0F-B326-5759EFF0B723")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IContinuousAcquisitionWithMovieRecordingEvents {
        
        /// <summary>
        /// With PreserveSig, no HRESULT is expected from this callback. The new state enum is
        /// passed by value as its underlying integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void RecordingStateChanged([System.Runtime.InteropServices.InAttribute()] RecordingState newState);
    }


    /// <summary>
    /// ComVisible(false) keeps this delegate out of COM type information. Its single RecordingState
    /// parameter matches RecordingStateChanged, so a handler with that signature fits both.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IContinuousAcquisitionWithMovieRecordingEvents_RecordingStateChangedEventHandler([System.Runtime.InteropServices.InAttribute()] RecordingState newState);
    
    /// <summary>
    /// Interface description
    ///             @brief                  Provides converion factors to estimate the electron flux, if a parameter set is
    ///             stored for this configuration.
    ///             </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("479BBEA4-4BC0-4F53-A70F-B0FC9132D7B3")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConversionFactor {
        
        /// <summary>
        /// IndexerNameAttribute exposes this indexer as Factor, keyed by a double. The getter
        /// returns a VT_R8 SAFEARRAY converted to a new managed double array.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Factor")]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        double[] this[[System.Runtime.InteropServices.InAttribute()] double HighTension] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_R8)]
            get;
            // Assigning through the indexer marshals the managed array out as a VT_R8 SAFEARRAY,
            // with the double key passed alongside it as an input value.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_R8)]
            set;
        }
        
        /// <summary>
        /// Reset takes the same double key as the Factor indexer, while ResetAll takes no key. Both
        /// are void, so failure shows up only as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Reset([System.Runtime.InteropServices.InAttribute()] double HighTension);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ResetAll();
        
        /// <summary>
        /// The VT_RECORD SAFEARRAY needs factorStateInformation to be registered as a COM record
        /// type. A fresh managed array is built from it on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
        factorStateInformation[] FactorStates {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD)]
            get;
        }
    }
    
    
    
    /// <summary>
    /// Interface IDetectorCalibration
    ///             @brief                  Provides a detector calibration.
    ///             </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("FF7910AD-8E2F-4EFE-9DAA-64DDA0C3AAEF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDetectorCalibration {
        
        /// <summary>
        /// Each element of the VT_UNKNOWN SAFEARRAY is wrapped as its own runtime callable wrapper.
        /// Callers reach a usable interface by casting each element, and a cast to an interface the
        /// object does not implement throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UNKNOWN)]
        object[] Calibrations();
    }
    
    
    /// <summary>
    /// Interface IDeviceIdentification
    ///             @brief                  Describes a possibly symbolic name for the underlying device.
    ///             </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E59E3C3A-F1D2-43FF-95FA-F02F2D8954C2")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDeviceIdentification {
        
        /// <summary>
        /// The name comes back as a BSTR converted to a managed string. This getter is this
        /// interface's only custom slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        string Name {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
    
    
    /// <summary>
    /// Interface IDeviceInformation
    ///             @brief                  Commonly used interface to retrieve a device name and device location.
    ///             </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D53630C9-3690-4D4D-AEEC-E031890EA4D8")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDeviceInformation {
        
        /// <summary>
        /// CommercialName takes slot 3 and Location slot 4, the same layout that
        /// IDeviceInformation2 repeats.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        string CommercialName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        int Location {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }


    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("EAB8C4FD-EB37-42E7-98D0-46777153DC0B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDeviceInformation2 {
        
        /// <summary>
        /// ComImport interfaces do not carry members from a managed base interface into the vtable,
        /// so this interface restates CommercialName and Location in the same order before adding
        /// PhysicalDeviceId. Keeping the first two slots identical is what lets callers use the
        /// same native object through either view.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        string CommercialName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        int Location {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The Guid is returned by value from the native out value, in slot 5.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
        System.Guid PhysicalDeviceId {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }

    
    /// <summary>
    /// Interface description
    ///             @brief                  Provides the default and the calibrated physical location of the device.
    ///             </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("991ACDF6-0D02-4668-94E2-D133EDE4DB32")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDevicePhysicalLocation {
        
        /// <summary>
        /// LocationCoordinates is returned by value, so its managed layout must match the native
        /// structure. DefaultLocation takes slot 3 and CalibratedLocation slot 4.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        LocationCoordinates DefaultLocation {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        LocationCoordinates CalibratedLocation {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }

    
    /// <summary>
    /// Interface description
    ///             @brief                  Allows the application to overwrite the calibrated device location.
    ///             </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("070F845E-44B7-4236-986A-252E65E3D9E0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDevicePhysicalLocationWriter {
        
        /// <summary>
        /// A set-only property gives a single vtable slot, slot 3. Reading the location back needs
        /// a separate cast to an interface that has a getter, such as IDevicePhysicalLocation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        LocationCoordinates CalibratedLocation {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }


    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("512E1B5D-8792-444D-BF44-416B9A71975D")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDeviceProjectionLocation {
        
        /// <summary>
        /// EstimatedLocation is read-only and returns the same LocationCoordinates struct type as
        /// the physical-location interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        LocationCoordinates EstimatedLocation {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }

    
    /// <summary>
    /// Interface IDoseFractionPreview
    ///             @brief                  Performs a special acquisition with a single value readout per movie frame.
    ///             </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3838FD2F-0F5E-4AE1-A371-F9C1281A1BB5")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDoseFractionPreview {
        
        /// <summary>
        /// PreviewState is returned as an enum value read from the native out value, in slot 3.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        DoseFractionPreviewState PreviewState {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The GUID is passed by pointer, and ref with InAttribute means it is not copied back. The
        /// returned IUnknown is wrapped as an object that callers cast to the interface they need.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreatePreviewSettings([System.Runtime.InteropServices.InAttribute()] ref System.Guid iid);
        
        /// <summary>
        /// The settings argument is marshaled as an IUnknown, so a runtime callable wrapper passes
        /// its native pointer through. A managed object passed here would instead be exposed
        /// through a COM callable wrapper. fractionNo is passed by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ViewSingle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object settings, [System.Runtime.InteropServices.InAttribute()] int fractionNo);
    }


    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0D375D88-F75C-4755-BE41-8A27CE645D7E")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDoseFractionPreviewEvents {
        
        /// <summary>
        /// This callback has PreserveSig and its enum parameter has no InAttribute. That makes no
        /// difference here, because a by-value enum is always input-only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute((System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void PreviewStateChanged(DoseFractionPreviewState State);
    }


    /// <summary>
    /// This delegate matches PreviewStateChanged's single DoseFractionPreviewState parameter.
    /// ComVisible(false) keeps it out of COM type information.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IDoseFractionPreviewEvents_PreviewStateChangedEventHandler(DoseFractionPreviewState State);

    
    /// <summary>
    /// Interface description
    ///             @brief                  Helper interface to wait for the dose fraction preview.
    ///             </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C4498587-10A8-48A2-B8B7-87CD1DAF6AEF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDoseFractionPreviewTracker {
        
        /// <summary>
        /// WaitForPreview takes no arguments and returns nothing, so the only result a caller can
        /// observe is that the call returns or that a failing HRESULT is raised as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void WaitForPreview();
    }
}
