// ReSharper disable InconsistentNaming
#pragma warning disable 108

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    
    /// <summary>
    /// Provides notifications about exposures finishing.
    /// </summary>
    [ComImport]
    [Guid("D0B7F7D0-7E09-4B97-B1F3-C4786B0F02D0")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExposureFinishedEvents
    {
        /// <summary>
        /// Because the interface is IUnknown-based, a native caller reaches this method by its
        /// vtable slot in declaration order, and the DispId plays no part in that binding.
        /// PreserveSig keeps the void signature exactly as declared, so the runtime does not
        /// translate a returned HRESULT into an exception here.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ExposureFinished();
        
    }

    /// <summary>
    /// Handler delegate for the ExposureFinished event.
    /// </summary>
    [ComVisible(false)]
    public delegate void IExposureFinishedEvents_ExposureFinishedEventHandler();

    /// <summary>
    /// Interface for an object that keeps track of finished exposures.
    /// </summary>
    [ComImport]
    [Guid("1BCAD5D1-9D37-42CE-996A-2219EDB362F2")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExposureFinishedTracker
    {
        /// <summary>
        /// This method has no PreserveSig, unlike the event-sink methods in this file. A failing
        /// HRESULT from the native call is therefore rethrown as an exception in the managed caller
        /// instead of being returned.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void WaitForExposureFinished();
    }

    /// <summary>
    /// Settings of a camera acquisition device.
    /// </summary>
    [ComImport]
    [Guid("FF256A82-349B-4F63-A37F-B40F0F3F0817")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExposureSettings
    {
        /// <summary>
        /// IndexerName makes the emitted property name SupportsExposureSetting instead of Item,
        /// while C# callers still write settings[iid]. The Guid key is passed by value here, but
        /// CreateExposureSettings takes it by ref. Changing either form changes what the native
        /// method receives.
        /// </summary>
        [DispId(1610678272)]
        [IndexerName("SupportsExposureSetting")]
        bool this[[In] Guid iid]
        {
            // Only a getter is declared, so this indexer is read-only from managed code.
            [DispId(1610678272)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;

        }
        
        /// <summary>
        /// Passing the Guid by ref hands the native side a pointer to it, and [In] stops the
        /// runtime from copying any change back into the caller's variable. The result comes back
        /// as a raw IUnknown wrapped as object. Callers cast it to the specific settings interface,
        /// and that cast performs a QueryInterface, which throws if the interface is not supported.
        /// </summary>
        [DispId(1610678273)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateExposureSettings([In] ref Guid iid);
        
        /// <summary>
        /// Like CreateExposureSettings, this property is typed only as an IUnknown-based object. To
        /// use it, a caller must cast it to a concrete settings interface.
        /// </summary>
        [DispId(1610678274)]
        object ExposureSettings
        {
            [DispId(1610678274)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        
    }
    
    /// <summary>
    /// Interface for the exposure settings of EELS mode cameras with multiple energy offsets.
    /// </summary>
    [ComImport]
    [Guid("E0E8EEB4-4DDB-4420-AC40-A892C6C63800")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExposureSettingsMultiEELS
    {
        [DispId(1610678272)]
        RangeDouble SupportedFrameExposureTimeRange
        {
            [DispId(1610678272)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// This is an unsigned 32-bit count, while array Length is int. Comparing it with the
        /// number of entries in ExposureParameters therefore needs an explicit conversion.
        /// </summary>
        [DispId(1610678273)]
        uint MaximumNumberOfEnergyOffsets
        {
            [DispId(1610678273)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610678274)]
        uint MaximumNumberOfFramesToAverage
        {
            [DispId(1610678274)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The array is read and written as a whole. Each get builds a new managed array from the
        /// native SAFEARRAY, so editing an element of that array changes nothing until the array is
        /// assigned back through the setter.
        /// </summary>
        [DispId(1610678275)]
        ExposureSettingsMultiEELS[] ExposureParameters
        {
            // VT_RECORD marks the SAFEARRAY elements as user-defined structures, so each
            // ExposureSettingsMultiEELS entry is marshaled using its record type information.
            [DispId(1610678275)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
            get;
            
            // With [In], the SAFEARRAY built from the managed array travels one way only. Any
            // change the native side makes to it is not copied back into the caller's array.
            [DispId(1610678275)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
            set;
        }
        
    }

    /// <summary>
    /// Interface for the time-based abstract exposure settings with acquisition percentage support.
    /// </summary>
    [ComImport]
    [Guid("FCE2B580-79E5-4BAA-AB00-F9ED2EA71C05")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExposureSettingsTimeBasedWithPercentage
    {
        /// <summary>
        /// This getter exposes the bounds a caller can check before assigning
        /// AcquisitionPercentage.
        /// </summary>
        [DispId(1610678272)]
        RangeDouble SupportedAcquisitionPercentageRange
        {
            [DispId(1610678272)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            
        }
        
        [DispId(1610678273)]
        double AcquisitionPercentage
        {
            [DispId(1610678273)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;

            // This declaration performs no range check. A value outside
            // SupportedAcquisitionPercentageRange goes straight to the native setter, and any
            // failing HRESULT it returns surfaces as an exception.
            [DispId(1610678273)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// Interface for gain adjustment
    /// </summary>
    [ComImport]
    [Guid("AE41D823-B87E-4C9E-A20E-1F86D30DEFA1")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGainAdjustment
    {
        /// <summary>
        /// IndexerName emits this property as Gains, keyed by a double high-tension value. The
        /// getter returns a fresh double array copied from a VT_R8 SAFEARRAY. Editing its elements
        /// has no effect until the whole array is written back with gains[highTension] = values.
        /// </summary>
        [DispId(1610678272)]
        [IndexerName("Gains")]
        double[] this[[In] double HighTension]
        {
            [DispId(1610678272)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)]
            get;
            
            [DispId(1610678272)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)]
            set;
        }
        
        /// <summary>
        /// ResetGains takes the same high-tension argument as the Gains indexer. The declared
        /// DispIds skip one number between the indexer and this method, but calls on an IUnknown
        /// interface bind by vtable order. Declaration order, not DispId, is what has to line up
        /// with the native interface.
        /// </summary>
        [DispId(1610678274)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ResetGains([In] double HighTension);
        
        /// <summary>
        /// This property is read-only. Each read returns a new array built from a SAFEARRAY of
        /// records.
        /// </summary>
        [DispId(1610678275)]
        gainStateKeyValuePair[] GainStates
        {
            [DispId(1610678275)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
            get;
        }
    }
    
    /// <summary>
    /// Interface for the gain auto reset to default event.
    /// </summary>
    [ComImport]
    [Guid("BC32EA97-F9AB-40C1-9861-8239C02194B3")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGainAdjustmentAutoResetToDefaultEvents
    {
        /// <summary>
        /// The lower-case name is part of the declared signature, and the handler delegate below
        /// repeats its empty parameter list.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void gainAutoResetToDefault();
    }
    
    /// <summary>
    /// Handler delegate for the gainAutoResetToDefault event. 
    /// </summary>
    [ComVisible(false)]
    public delegate void IGainAdjustmentAutoResetToDefaultEvents_gainAutoResetToDefaultEventHandler();

    /// <summary>
    /// Interface for hardware devices that can be inserted or retracted.
    /// </summary>
    [ComImport]
    [Guid("893E99F4-F034-42D4-A66C-243C79F68AC5")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInsertableDevice
    {
        /// <summary>
        /// Insert and retract report whether they can be interrupted through separate read-only
        /// flags, so each has to be queried on its own.
        /// </summary>
        [DispId(1610678272)]
        bool SupportsInterruptibleInsert
        {
            [DispId(1610678272)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610678273)]
        bool SupportsInterruptibleRetract
        {
            [DispId(1610678273)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The property shares its name with the InsertionState type. C# resolves the name in this
        /// declaration to the type, which is why it compiles.
        /// </summary>
        [DispId(1610678274)]
        InsertionState InsertionState
        {
            [DispId(1610678274)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// StartInsert returns an IUnknown-typed object rather than a typed result, so the caller
        /// has to cast it to a concrete interface before using it. StartRetract below follows the
        /// same pattern.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object StartInsert();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object StartRetract();
        
    }
    /// <summary>
    /// Interface for IInsertableDevice insertion state events.
    /// </summary>
    [ComImport]
    [Guid("46AD0AF5-E53D-4C8E-8869-DE0BB773D3E8")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInsertableDeviceEvents
    {
        /// <summary>
        /// The new InsertionState is passed by value as an [In] argument. The matching delegate
        /// declares the same single parameter, so a handler receives the same type.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void InsertionStateChanged([In] InsertionState insertState);
    }
    
    /// <summary>
    /// Handler delegate for the InsertionStateChanged event.
    /// </summary>
    /// <param name="insertState">New insertion state.</param>
    [ComVisible(false)]
    public delegate void IInsertableDeviceEvents_InsertionStateChangedEventHandler([In] InsertionState insertState);

    /// <summary>
    /// Warning events of IInsertableDevice instances about vacuum seal failures.
    /// </summary>
    [ComImport]
    [Guid("1AB4C016-5228-4CEA-9996-596E508F5A7C")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInsertableDeviceWarningEvents
    {
        /// <summary>
        /// OpenVacuumSealFailed occupies the first slot and CloseVacuumSealFailed the second. Their
        /// DispIds 1 and 2 follow that order, but for this IUnknown interface only declaration
        /// order reaches the native vtable. The delegates below are declared with Close first,
        /// which has no effect because delegates are not part of the vtable.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OpenVacuumSealFailed();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CloseVacuumSealFailed();
        
    }

    /// <summary>
    /// Handler delegate for the CloseVacuumSealFailed event.
    /// </summary>
    [ComVisible(false)]
    public delegate void IInsertableDeviceWarningEvents_CloseVacuumSealFailedEventHandler();

    /// <summary>
    /// Handler delegate for the OpenVacuumSealFailed event.
    /// </summary>
    [ComVisible(false)]
    public delegate void IInsertableDeviceWarningEvents_OpenVacuumSealFailedEventHandler();

    /// <summary>
    /// Interface for progress/status jobs.
    /// </summary>
    [ComImport]
    [Guid("3C660EC3-8C9A-44B1-8EDA-EACE118ED2AA")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IJobProgress
    {
        /// <summary>
        /// The marshaler converts the BSTR returned by native code into a managed string and frees
        /// the native copy, so callers need no cleanup.
        /// </summary>
        [DispId(1610678272)]
        string FilenamePrefix
        {
            [DispId(1610678272)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Each read builds a new string array from a SAFEARRAY of BSTRs. Repeated reads therefore
        /// allocate separate arrays.
        /// </summary>
        [DispId(1610678273)]
        string[] OutputFiles
        {
            [DispId(1610678273)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
            get;
        }
        
        /// <summary>
        /// The source device is returned only as an IUnknown-based object, so a caller must cast it
        /// to whatever device interface it expects.
        /// </summary>
        [DispId(1610678274)]
        object SourceDevice
        {
            [DispId(1610678274)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        
        [DispId(1610678275)]
        JobState State
        {
            [DispId(1610678275)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610678276)]
        bool IsTransferSizeKnown
        {
            [DispId(1610678276)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Both byte counts are 64-bit. A progress fraction such as 512 transferred of 2048 comes
        /// out as 0.25 only after converting to double, because integer division gives 0. A total
        /// of zero must be handled before dividing.
        /// </summary>
        [DispId(1610678277)]
        long TotalBytesToTransfer
        {
            [DispId(1610678277)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610678278)]
        long TotalBytesTransferred
        {
            [DispId(1610678278)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
    }
    /// <summary>
    /// Interface for IJobProgress events.
    /// </summary>
    [ComImport]
    [Guid("3EE88842-59E6-4701-86C4-AEA31B4BF698")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IJobProgressEvents
    {
        /// <summary>
        /// The new JobState arrives by value. The JobStateChanged delegate below carries the same
        /// single parameter.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void JobStateChanged([In] JobState newState);
        
        /// <summary>
        /// This second slot carries no arguments, so a handler that needs the transfer size must
        /// read it back through IJobProgress.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void TransferSizeIsKnown();
        
    }
    /// <summary>
    /// Handler delegate for the JobStateChanged event.
    /// </summary>
    /// <param name="newState">The new state.</param>
    [ComVisible(false)]
    public delegate void IJobProgressEvents_JobStateChangedEventHandler([In] JobState newState);

    /// <summary>
    /// Handler delegate for the TransferSizeIsKnown event.
    /// </summary>
    [ComVisible(false)]
    public delegate void IJobProgressEvents_TransferSizeIsKnownEventHandler();

    /// <summary>
    /// Interface for querying the source device status.
    /// </summary>
    [ComImport]
    [Guid("791E8FDB-B86C-488E-BFA0-28D641845436")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOperationalStatus
    {
        /// <summary>
        /// Despite the name, the getter returns an OperationalStatusInfo rather than a bool. It is
        /// the same type that IsOperationalChanged delivers below.
        /// </summary>
        [DispId(1610678272)]
        OperationalStatusInfo IsOperational
        {
            [DispId(1610678272)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
    }
    /// <summary>
    /// Interface for IOperationalStatus events.
    /// </summary>
    [ComImport]
    [Guid("EF28E971-59E4-4AD4-9112-85AF9580CF2C")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOperationalStatusEvents
    {
        /// <summary>
        /// The status arrives as an [In] argument of the same type that the IsOperational getter
        /// returns, so a handler receives the same information a poll would give.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void IsOperationalChanged([In] OperationalStatusInfo statusInfo);
    }
    
    /// <summary>
    /// Handler delegate for the IsOperationalChanged event. 
    /// </summary>
    /// <param name="statusInfo">The new status info.</param>
    [ComVisible(false)]
    public delegate void IOperationalStatusEvents_IsOperationalChangedEventHandler([In] OperationalStatusInfo statusInfo);
    
	#pragma warning restore 108
}
