/*
 * Declares runtime-callable wrappers for a set of native COM interfaces: status getters, start and
 * stop calls that return IUnknown objects, and event interfaces, each paired with delegates that
 * have the same signatures. Every interface derives only from IUnknown, so the CLR binds each
 * member by its vtable slot in declaration order and never by its DispId. Members therefore cannot
 * be reordered, inserted or removed unless the native layout changes the same way. Arguments and
 * results cross the boundary through the marshaling attributes shown: BSTR strings, SafeArrays of
 * BSTR, int, records or IUnknown, and untyped objects that callers must cast.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    /// <summary>
    /// Three getters and two methods take consecutive slots after IUnknown's three, in this exact
    /// order, and each property read is its own native call.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [Guid("893E99F4-F034-42D4-A66C-243C79F68AC5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInsertableDevice
    {
        /// <summary>
        /// For an IUnknown-based interface a DispId is metadata only and plays no part in dispatch.
        /// In this file the ids rise by one per accessor or method, which is why IRecordingFile
        /// jumps from 1610678272 to 1610678274 across FilenamePrefix's getter and setter.
        /// </summary>
        [DispId(1610678272)]
        bool SupportsInterruptibleInsert
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610678273)]
        bool SupportsInterruptibleRetract
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610678274)]
        InsertionState InsertionState
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Without PreserveSig, a failing HRESULT is raised as an exception, and the managed return
        /// value is the native out parameter. The IUnknown comes back as a plain object that the
        /// caller casts to the interface it needs; an unsupported cast throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object StartInsert();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object StartRetract();
    }

    /// <summary>
    /// The only method carries PreserveSig, so its signature is used exactly as written and no
    /// HRESULT is added or translated on either side.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [Guid("46AD0AF5-E53D-4C8E-8869-DE0BB773D3E8")]
    public interface IInsertableDeviceEvents
    {
        /// <summary>
        /// The void return is the native return, so nothing here is turned into or out of an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void InsertionStateChanged([In] InsertionState insertState);
    }

    /// <summary>
    /// ComVisible(false) keeps the delegate out of COM exposure. Its parameter list matches
    /// InsertionStateChanged, so that method's argument can be handed unchanged to subscribers.
    /// </summary>
    [ComVisible(false)]
    public delegate void IInsertableDeviceEvents_InsertionStateChangedEventHandler([In] InsertionState insertState);

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("26B282F6-F9C1-4A9F-8CFF-F1A741D92147")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IInsertableDeviceTracker
    {
        /// <summary>
        /// Takes and returns nothing. Because PreserveSig is absent, any failure HRESULT surfaces
        /// as an exception from the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void WaitForCompleted();
    }

    /// <summary>
    /// Two parameterless PreserveSig notifications whose slot order, open before close, must match
    /// the native layout. The delegates below are declared close first, which is harmless because
    /// delegates have no slot order.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1AB4C016-5228-4CEA-9996-596E508F5A7C")]
    public interface IInsertableDeviceWarningEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType =  MethodCodeType.Runtime)]
        void OpenVacuumSealFailed();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CloseVacuumSealFailed();
    }

    [ComVisible(false)]
    public delegate void IInsertableDeviceWarningEvents_CloseVacuumSealFailedEventHandler();

    [ComVisible(false)]
    public delegate void IInsertableDeviceWarningEvents_OpenVacuumSealFailedEventHandler();

    /// <summary>
    /// Seven read-only getters, each a separate native call, so values read one after another are
    /// not taken as a single snapshot.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3C660EC3-8C9A-44B1-8EDA-EACE118ED2AA")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IJobProgress
    {
        [DispId(1610678272)]
        string FilenamePrefix
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The BSTR SafeArray is copied into a new managed string[] on every get. Repeated reads
        /// allocate again, and edits to the returned array do not reach the native object.
        /// </summary>
        [DispId(1610678273)]
        string[] OutputFiles
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
            get;
        }

        /// <summary>
        /// Returned as an untyped IUnknown wrapper that callers cast to whatever interface they
        /// require.
        /// </summary>
        [DispId(1610678274)]
        object SourceDevice
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }

        [DispId(1610678275)]
        JobState State
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610678276)]
        bool IsTransferSizeKnown
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// A C# long is a 64-bit integer, so byte counts beyond the int range, such as
        /// 3,000,000,000, marshal without truncation.
        /// </summary>
        [DispId(1610678277)]
        long TotalBytesToTransfer
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(1610678278)]
        long TotalBytesTransferred
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

    }

    /// <summary>
    /// Both notifications are PreserveSig, and the state change comes before the size notification
    /// in slot order.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3EE88842-59E6-4701-86C4-AEA31B4BF698")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IJobProgressEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void JobStateChanged([In] JobState newState);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void TransferSizeIsKnown();
    }

    [ComVisible(false)]
    public delegate void IJobProgressEvents_JobStateChangedEventHandler([In] JobState newState);

    [ComVisible(false)]
    public delegate void IJobProgressEvents_TransferSizeIsKnownEventHandler();

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("791E8FDB-B86C-488E-BFA0-28D641845436")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IOperationalStatus
    {
        [DispId(1610678272)]
        OperationalStatusInfo IsOperational
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

    }

    [ComImport]
    [Guid("EF28E971-59E4-4AD4-9112-85AF9580CF2C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IOperationalStatusEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void IsOperationalChanged([In] OperationalStatusInfo statusInfo);
    }

    [ComVisible(false)]
    public delegate void IOperationalStatusEvents_IsOperationalChangedEventHandler([In] OperationalStatusInfo statusInfo);

    /// <summary>
    /// A single getter in the first slot after IUnknown's three.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("318B1232-E054-42AB-88A4-CB8D7BC0D5A1")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IOperationalTemperature
    {
        [DispId(1610678272)]
        TemperatureState TemperatureState
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
    }

    [ComImport]
    [Guid("BA20FD90-8725-4124-93AF-202AFA145AA8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IOperationalTemperatureEvents
    {
        /// <summary>
        /// The parameter shares its name with the enum type, which compiles; inside the method the
        /// name refers to the parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void TemperatureStateChanged([In] TemperatureState TemperatureState);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OptimalTemperatureNotReached();
    }

    [ComVisible(false)]
    public delegate void IOperationalTemperatureEvents_OptimalTemperatureNotReachedEventHandler();

    [ComVisible(false)]
    public delegate void IOperationalTemperatureEvents_TemperatureStateChangedEventHandler([In] TemperatureState TemperatureState);

    /// <summary>
    /// Two getters: one returns ints, the other returns records, each as a SafeArray that is copied
    /// into a fresh managed array.
    /// </summary>
    [ComImport]
    [Guid("2BD1F73F-E605-4D20-AA14-F7838F480701")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProtectionStatus
    {
        [DispId(1610678272)]
        int[] ProtectionMechanisms
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_INT)]
            get;
        }

        /// <summary>
        /// Elements are marshaled as VT_RECORD user-defined types, so ProtectionStatusInfo's layout
        /// must match the native record field for field.
        /// </summary>
        [DispId(1610678273)]
        ProtectionStatusInfo[] IsProtected
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
            get;
        }

    }

    [ComImport]
    [Guid("2E2E5E0B-B766-4E6B-AEAB-C1F03F1F8813")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IProtectionStatusEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ProtectionChanged([In] ProtectionStatusInfo info);
    }

    [ComVisible(false)]
    public delegate void IProtectionStatusEvents_ProtectionChangedEventHandler([In] ProtectionStatusInfo info);

    /// <summary>
    /// Start returns an IUnknown object and stop returns nothing. Both raise an exception when the
    /// native call fails.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("68E1DAF0-9FE8-4155-B614-D88C55E1885D")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IRecordingControl
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object StartRecording();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StopRecording();
    }

    /// <summary>
    /// Three properties have both a getter and a setter, and each accessor has its own slot with
    /// the getter first; the indexer between them is get-only.
    /// </summary>
    [ComImport]
    [Guid("589A0839-1CBB-45FC-8159-A87EC19200D9")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRecordingFile
    {
        [DispId(1610678272)]
        string FilenamePrefix
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter converts the managed string into a BSTR for the call, and a null string
            // is passed as a null BSTR pointer.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1610678274)]
        string RelativePath
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// IndexerName replaces C#'s default Item name, so metadata shows SupportsFileFormat while
        /// C# callers write file[format]. The int key is passed through with no managed range
        /// check.
        /// </summary>
        [IndexerName("SupportsFileFormat")]
        [DispId(1610678276)]
        bool this[[In] int format]
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// A plain int, the same type as the indexer key, with no enum or range check on the
        /// managed side.
        /// </summary>
        [DispId(1610678277)]
        int FileFormat
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [Guid("77E95390-B893-445A-9E59-9DE62CD90DBC")]
    public interface IReferenceAcquisitionEDXParameters
    {
        /// <summary>
        /// The record array is rebuilt from the native SafeArray on every read.
        /// </summary>
        [DispId(1610678272)]
        ElementLine[] SupportedElementLines
        {
            [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// The array goes In-only as a SafeArray of records, so changes the native side makes to it
        /// do not flow back. The method sits between the two properties in slot order, which
        /// accounts for the skipped DispId 1610678273.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetElementLines([In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)] ElementLine[] elementLines);

        /// <summary>
        /// The getter comes before the setter in slot order, and the bool is marshaled with the
        /// runtime's default interop conversion.
        /// </summary>
        [DispId(1610678274)]
        bool PreconditionsMeasurement
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(1610678276)]
        ReferenceAcquisitionEDXPreconditions ReferenceAcquisitionPreconditions
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

    }

    /// <summary>
    /// A progress getter followed by a method, in that slot order.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [Guid("19E6973F-9A52-497B-AC1D-2E9DF6324100")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReferenceAcquisitionTracker
    {
        /// <summary>
        /// A raw double with no range enforced by the wrapper.
        /// </summary>
        [DispId(1610678272)]
        double Progress
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns nothing; a failure HRESULT becomes an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Store();
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [Guid("7E87FBD2-B0A3-44E7-B72F-85C56D07F9BA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReferenceDataInvalidation
    {
        /// <summary>
        /// Its only method has no arguments and no result, so failure can only surface as an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Invalidate();
    }

    [ComImport]
    [Guid("2600F204-654C-4A9D-98E1-F77AFDB0DB3C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IReferenceDataReader
    {
        /// <summary>
        /// The returned BSTR is converted into a managed string, and the marshaler frees the native
        /// copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadData();
    }

    /// <summary>
    /// The indexer and the method both take an int, so a caller can check the indexer for a type
    /// before asking for that type's sets.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F0138532-B805-465F-8E30-3B90BE49611F")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IReferenceDataSets
    {
        /// <summary>
        /// IndexerName exposes the C# indexer under the name RequiresReferenceData. Each read is a
        /// native call with no managed caching.
        /// </summary>
        [IndexerName("RequiresReferenceData")]
        [DispId(1610678272)]
        bool this[[In] int type]
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// The VT_UNKNOWN SafeArray becomes an object[] of wrappers, and each element must be cast
        /// before use. An empty native array yields a zero-length managed array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)]
        object[] ReferenceDataSets([In] int type);
    }

    [ComImport]
    [Guid("A1D0CD8F-8035-4DB2-BDA9-714ACF4A9665")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IReferenceDataWriter
    {
        /// <summary>
        /// The string goes In-only as a BSTR allocated for the call, and a null string is passed as
        /// a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void WriteData([In][MarshalAs(UnmanagedType.BStr)] string refData);
    }

}
