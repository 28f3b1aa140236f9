/*
 * Declares managed views of COM interfaces exposed by an acquisition component, so .NET code can
 * call the objects that component hands out through runtime callable wrappers. Each ComImport
 * interface is matched to its native counterpart only by the GUID on it. Casting a wrapper to one
 * of these types makes the runtime call QueryInterface with that IID, and the cast throws
 * InvalidCastException if the object does not support it. Many members return a bare IUnknown
 * typed as object, which the caller then casts to whichever of these interfaces it needs. The
 * *Events interfaces describe callbacks the component makes, and each delegate next to one copies
 * the signature of one callback method.
 */
namespace Iom4AcquisitionRCW {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The same four attributes sit on every interface here. InterfaceIsIUnknown binds calls
    /// through the vtable, not IDispatch, so after the three IUnknown slots each member takes the
    /// next slot in declaration order, and a property's get and set each take their own slot.
    /// Reordering members, or inserting one anywhere but the end, sends calls to the wrong native
    /// function; the DispId values play no part in that binding.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("F0095A61-F69C-4A1F-80BB-6AB6328305B0")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IReferenceInformation {
        
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        int type {
            // InternalCall means the accessor has no managed body and the runtime forwards it to
            // the COM object. Without PreserveSig, a failing HRESULT is thrown as an exception,
            // and the value returned here comes from the native method's out-retval parameter.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610678273)]
        string Description {
            // The native BSTR is copied into a new managed string, so holding the string does not
            // keep native memory alive; a null BSTR comes back as null.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// In a COM interface signature a bool marshals as VARIANT_BOOL by default, a 16-bit value
        /// where true is -1, not a 4-byte Win32 BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678274)]
        bool IsAvailable {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// System.DateTime crosses as an OLE Automation DATE, a double counting days, so the value
        /// carries no time-zone information and its sub-second precision is limited by that
        /// encoding.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678275)]
        System.DateTime TimeStamp {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610678276)]
        object ReferenceData {
            // The pointer is wrapped as a plain object; each later cast to a ComImport interface
            // is a QueryInterface on the same native object.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
    }
    
    /// <summary>
    /// A callback shape, not something to call on the component: a managed sink implementing it
    /// receives ReferenceInformationChanged with no arguments.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("2688EF01-C728-489C-82E5-D426C86CB28C")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IReferenceInformationEvents {
        
        /// <summary>
        /// PreserveSig leaves the signature exactly as written, so no HRESULT-to-exception
        /// translation happens around this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReferenceInformationChanged();
    }
    
    /// <summary>
    /// ComVisible(false) keeps the delegate hidden from COM; its empty parameter list matches
    /// ReferenceInformationChanged, so a handler of this type fits that callback.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IReferenceInformationEvents_ReferenceInformationChangedEventHandler();
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("56A2FEAA-3E80-4F91-A12C-051458E7BCC2")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IShutterAssignmentOverrideEvents {
        
        /// <summary>
        /// The flag arrives as a VARIANT_BOOL; the In attribute marks it as flowing into the sink
        /// only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ForceSoftwareShutterControlChanged([System.Runtime.InteropServices.InAttribute()] bool isActive);
        
        /// <summary>
        /// Same shape as the callback above: one VARIANT_BOOL in, nothing back, and no exception
        /// translation because of PreserveSig.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void IgnoreFluscreenStateChanged([System.Runtime.InteropServices.InAttribute()] bool isActive);
    }
    
    /// <summary>
    /// Mirrors ForceSoftwareShutterControlChanged, so a handler of this type takes the same single
    /// isActive flag.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IShutterAssignmentOverrideEvents_ForceSoftwareShutterControlChangedEventHandler([System.Runtime.InteropServices.InAttribute()] bool isActive);
    
    /// <summary>
    /// Mirrors IgnoreFluscreenStateChanged parameter for parameter.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IShutterAssignmentOverrideEvents_IgnoreFluscreenStateChangedEventHandler([System.Runtime.InteropServices.InAttribute()] bool isActive);
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("C4AFA7C3-094F-4FE0-B9AC-E217B2E31E1E")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISimulatorFaultInjection {
        
        /// <summary>
        /// UnmanagedType.Interface makes the returned pointer arrive already typed as
        /// ISimulatorFaultTracker, so no further cast is needed. The fault argument is passed by
        /// value into the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ISimulatorFaultTracker InjectFault([System.Runtime.InteropServices.InAttribute()] SimulatorFault fault);
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("DDEA775E-D06C-4169-8A1F-1921141058A2")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISimulatorFaultTracker {
        
        /// <summary>
        /// An ordinary COM method, not IDisposable.Dispose: the interface does not derive from
        /// IDisposable, so a C# using statement will not accept it and the call has to be made
        /// explicitly, for example in a finally block. Releasing the wrapper itself is a separate
        /// step from this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Dispose();
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("C402BD13-3A94-4D2E-B9FE-24B0F9D61C4C")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IStopConditions {
        
        /// <summary>
        /// IndexerName gives the indexer the name SupportsStopCondition, so C# callers write
        /// conditions[iid] while other languages see a property of that name.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("SupportsStopCondition")]
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        bool this[[System.Runtime.InteropServices.InAttribute()] in System.Guid iid] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The IID goes by reference and In stops it being copied back. Because ref needs an
        /// assignable variable, a property or readonly field must first be copied into a local
        /// Guid; the returned IUnknown is then cast to the interface that IID names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateStopCondition([System.Runtime.InteropServices.InAttribute()] ref System.Guid iid);
        
        /// <summary>
        /// Takes no arguments and returns nothing useful; a failing HRESULT still surfaces as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearStopCondition();
        
        /// <summary>
        /// DispIds step by one per member in declaration order, so the values skipped between the
        /// indexer and this property line up with the two methods above, which carry no DispId of
        /// their own.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678275)]
        object StopCondition {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("22321E5A-9C95-4453-8780-E33477AEB3BF")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IStorageInformation {
        
        /// <summary>
        /// Returned as a BSTR and copied into a managed string, like every string getter here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        string RootStoragePath {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A 64-bit count, so byte totals beyond 2,147,483,647 (about 2 GB) still fit without
        /// overflow.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678273)]
        long FreeSpaceLeftInBytes {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Unsigned 32-bit: values above 2,147,483,647 turn negative if cast unchecked to int, and
        /// throw under checked arithmetic.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678274)]
        uint NumberOfAcquisitionsLeftToTransfer {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Also 64-bit, so it can be compared with FreeSpaceLeftInBytes without widening.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678275)]
        long NumberOfBytesLeftToTransfer {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("9405A04A-8E1A-4182-AFB3-9F94D2B927E4")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISwitchExternalControl {
        
        /// <summary>
        /// The enum crosses as its underlying integer, so its member values must match the native
        /// enumeration exactly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        ExternalControlState ExternalControlState {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns a bare IUnknown; callers cast it to the interface they expect, and a cast the
        /// object does not support throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Enable();
        
        /// <summary>
        /// Same return convention as Enable, and it occupies the next vtable slot after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Disable();
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("9FBE09EE-F626-4644-9A92-3B812587B8E4")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISwitchExternalControlEvents {
        
        /// <summary>
        /// Receives the new state as an enum value by value; PreserveSig means no HRESULT
        /// translation around the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExternalControlStateChanged([System.Runtime.InteropServices.InAttribute()] ExternalControlState newState);
    }
    
    /// <summary>
    /// Carries the same single ExternalControlState parameter as ExternalControlStateChanged.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ISwitchExternalControlEvents_ExternalControlStateChangedEventHandler([System.Runtime.InteropServices.InAttribute()] ExternalControlState newState);
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("89FE53CC-948A-4551-9951-A57036E6F97E")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISynchronizedAcquisition {
        
        /// <summary>
        /// A double read straight from the native getter; a failure throws instead of returning a
        /// default.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        double MinimumCycleTime {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("2209C364-E0D1-4CCC-8198-9E2F5516387B")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISynchronizedAcquisitionFactory {
        
        /// <summary>
        /// Exposed under the name SupportsAcquisitionMode; like the stop-condition indexer, it
        /// takes the IID by read-only reference.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("SupportsAcquisitionMode")]
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        bool this[[System.Runtime.InteropServices.InAttribute()] in System.Guid iid] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// As with CreateStopCondition, the IID must come from a local variable because of ref, and
        /// the IUnknown result is cast to the interface that IID names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateAcquisitionMode([System.Runtime.InteropServices.InAttribute()] ref System.Guid iid);
    }
    
    /// <summary>
    /// Not derived from ISynchronizedAcquisition: the member name and DispId repeat, but the IID
    /// differs, so an object may answer a cast to one and fail a cast to the other.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("FCCDE5C1-1FC5-4DE0-8533-550C6E9C0CC6")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISynchronizedAcquisitionWithRecording {
        
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        double MinimumCycleTime {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The second vtable slot after MinimumCycleTime; it returns a bare IUnknown to be cast
        /// before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678273)]
        object RecordingTracker {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("3D6914DD-5C5D-4840-A68C-A729EA4EAA8E")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISystemHeatingCycleSupport {
        
        /// <summary>
        /// The enum crosses as its underlying integer; keep its values identical to the native
        /// definition.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        SystemHeatingSupportState SystemHeatingSupportState {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns IUnknown typed as object; the caller casts it to the interface the component
        /// actually implements on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object StartPrepareForHeating();
        
        /// <summary>
        /// Sits in the slot after StartPrepareForHeating and uses the same return convention.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object StartRecoverAfterHeating();
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("F169A2C0-A969-487D-965B-0F08D2F8E2C4")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISystemHeatingCycleSupportEvents {
        
        /// <summary>
        /// The heating state arrives by value as an enum; a managed sink gets one call per
        /// notification the component sends.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SystemHeatingSupportStateChanged([System.Runtime.InteropServices.InAttribute()] SystemHeatingSupportState heatingState);
    }
    
    /// <summary>
    /// Shares its single SystemHeatingSupportState parameter with SystemHeatingSupportStateChanged.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ISystemHeatingCycleSupportEvents_SystemHeatingSupportStateChangedEventHandler([System.Runtime.InteropServices.InAttribute()] SystemHeatingSupportState heatingState);
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("44AC9158-3FDF-4DC8-9AA1-73DBB3561606")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISystemHeatingCycleSupportTracker {
        
        /// <summary>
        /// A double read through the vtable; it has no setter, so there is only one slot for it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        double Progress {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// No PreserveSig, so a failing HRESULT from the wait is raised as an exception rather than
        /// returned quietly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WaitForCompleted();
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("4D449F7D-4B9A-4FB0-B1FA-3A88D8A2534D")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISystemState {
        
        /// <summary>
        /// Returned as a bare IUnknown; any typed view of it needs a cast, each of which is a
        /// QueryInterface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        object SystemState {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
    }
    
    /// <summary>
    /// A parameterless handler type, usable with any callback that takes no arguments.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ITemperatureWarningEvents_FrozenCoolingSystemEventHandler();
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("322A966E-7737-4BD6-9F64-E5A2A002E1F2")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ITimeEstimate {
        
        /// <summary>
        /// A double from the native getter; a failing HRESULT throws instead of yielding a value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        double EstimatedTime {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("12A64E1D-09AA-4669-B368-1C7F7A966F82")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IUpdateActiveAcquisition {
        
        /// <summary>
        /// Takes no arguments; its only outcome visible here is success or an exception from a
        /// failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateParameters();
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("20869B5B-3D44-43AF-AE61-222AA2D60F22")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IVaridistantFractions {
        
        /// <summary>
        /// RangeInt crosses as a user-defined record, so its field order, types and packing must
        /// match the record type the native side expects, or the values will be misread.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        RangeInt[] Fractions {
            // The SAFEARRAY of records is copied into a new managed array, so editing its elements
            // changes nothing native until the array is assigned back through the setter.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD)]
            get;
            // The setter takes its own vtable slot directly after the getter. The whole managed
            // array is marshaled into a new SAFEARRAY on each assignment, and In keeps the native
            // side's changes from flowing back into it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD)]
            set;
        }
    }
}
