/*
 * Declares .NET views of COM interfaces so managed code can call into an unmanaged instrument
 * object model and receive its notifications. Command interfaces are either IUnknown-based
 * (InterfaceType 1) or dual. In both cases a managed call goes to the vtable slot fixed by
 * declaration order. Event interfaces use InterfaceType 2, so the COM side reaches them through
 * IDispatch::Invoke, matched by DispId. Each event interface is followed by ComVisible(false)
 * delegates, each copying the parameter list of one event method.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    /// <summary>
    /// With no InterfaceType attribute the runtime treats this interface as dual, and TypeLibType
    /// 0x1040 combines the Dual and Dispatchable flags of TypeLibTypeFlags. On a ComImport
    /// interface the members fill vtable slots after the IDispatch methods in the order written
    /// here. Reordering or inserting members would therefore call the wrong native method.
    /// </summary>
    [ComImport, TypeLibType(0x1040), Guid("DB686D8C-09B9-4A23-A9AC-8A80C3A34B9C")]
    public interface IFibGunControlStates : IEnumerable
    {
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the returned IEnumVARIANT as an
        /// IEnumerator, and new hides IEnumerable.GetEnumerator, so a foreach over the collection
        /// walks the COM object's own enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 makes this indexer the default value member, so late-bound callers reach it
        /// without naming it.
        /// </summary>
        [DispId(0)]
        enFibGunControlState this[[In] int Index] { 
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] get; }

        [DispId(2)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

        /// <summary>
        /// C# can't declare named, parameterized properties, so the getter appears as a get_ method
        /// marked SpecialName; the name is passed as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName, DispId(3)]
        enFibGunControlState get_StateByName([In, MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName, DispId(4)]
        bool get_IsStateMember([In] enFibGunControlState State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In] enFibGunControlState State);
    }

    /// <summary>
    /// InterfaceType 1 derives the interface from IUnknown only, so it is callable early-bound
    /// through the vtable and not through IDispatch; TypeLibType 0x100 is the OleAutomation flag.
    /// </summary>
    [ComImport, TypeLibType(0x100), Guid("4EBA4ADE-2C60-4756-B023-FD8FCC29341D"), InterfaceType(1)]
    public interface IFibHVModule
    {
        /// <summary>
        /// The call returns when the native method returns, and what it does on reaching TimeoutMs
        /// is decided there; a failing HRESULT is thrown as a .NET exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPointAndWait([In] double Value, [In] int TimeoutMs);
    }

    /// <summary>
    /// A dispinterface that the COM object calls into, with each call matched by DispId rather than
    /// position. DefaultMember names the DispId 0 callback. Three of the four callbacks carry no
    /// arguments.
    /// </summary>
    [ComImport, Guid("E8BCEC2D-F1F7-4D00-BCA6-A4AB1D657AEB"), InterfaceType((short)2), DefaultMember("OnVSenseChanged"), TypeLibType((short)0x1000)]
    public interface IFibHVModuleEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        void OnVSenseChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnISenseChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnEnabledChanged([In] int State);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnPointChanged();
    }

    /// <summary>
    /// Each delegate here takes the same parameters as the like-named IFibHVModuleEvents method, so
    /// a managed handler can stand for that callback; ComVisible(false) keeps it out of any
    /// exported type library.
    /// </summary>
    [ComVisible(false)]
    public delegate void IFibHVModuleEvents_OnEnabledChangedEventHandler([In] int State);

    [ComVisible(false)]
    public delegate void IFibHVModuleEvents_OnISenseChangedEventHandler();

    [ComVisible(false)]
    public delegate void IFibHVModuleEvents_OnPointChangedEventHandler();

    [ComVisible(false)]
    public delegate void IFibHVModuleEvents_OnVSenseChangedEventHandler();

    /// <summary>
    /// Both methods return their results only through out parameters. The first gives, for one
    /// disruption type, a BSTR timestamp, an elapsed time and a count.
    /// </summary>
    [ComImport, TypeLibType(0x1040), Guid("D5C72D85-F3D5-44E2-BBEA-B9A1A9590A55")]
    public interface IFibSourceDisruption
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020000)]
        void GetDisruptionEventData([In] enFibSourceDisruptionType Type, [MarshalAs(UnmanagedType.BStr)] out string TimeStampOfLast_TypeOfEvent, out int TimeSinceLast_TypeOfEvent, out int Count);
        
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall)]
        void GetMostRecentDisruptionEventData(out enFibSourceDisruptionType typeOut, out int nTimeSinceMostRecentEvent);
    }

    [ComImport, InterfaceType((short)2), Guid("1E0C603C-9D5A-421B-88E6-012142460A0F"), TypeLibType((short)0x1000)]
    public interface IFibSourceDisruptionEvents
    {
        /// <summary>
        /// PreserveSig appears here and on no other callback in this document, so the runtime
        /// doesn't turn a failing HRESULT from this call into an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void OnFibSourceDisruptionAlert([In] enFibSourceDisruptionType nEventID);
    }

    [ComVisible(false)]
    public delegate void IFibSourceDisruptionEvents_OnFibSourceDisruptionAlertEventHandler([In] enFibSourceDisruptionType nEventID);

    [ComImport, TypeLibType(0x1040), Guid("294F7955-3482-43A9-B5A7-DFEA4ECF5693")]
    public interface IFibSourceHeat
    {
        /// <summary>
        /// bHeat is written by the COM side, while eCallType is passed in, the same enum that
        /// IGISHeaterStateControl.SetTargetValue takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void HeatSourceIfNeeded(out bool bHeat, [In] enCallType eCallType);
        
        /// <summary>
        /// The remaining time comes back through an out parameter rather than a return value, so
        /// callers declare a local double to receive it.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void TimeRemainingBeforeHeat(out double TimeRemainingSeconds);
    }

    [ComImport, TypeLibType(0x1000), Guid("C1D8CF5C-3349-4E6D-969E-AC1AFC1DEC74"), InterfaceType(2)]
    public interface IFibSourceHeatEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void HeatAlert([In] int TimeSinceHeatAlertSeconds);
    }

    [ComVisible(false)]
    public delegate void IFibSourceHeatEvents_HeatAlertEventHandler([In] int TimeSinceHeatAlertSeconds);

    /// <summary>
    /// FilterType is passed with both the type change and the settings change, so a settings
    /// handler receives the type together with its Factor.
    /// </summary>
    [ComImport, Guid("5E5F1AE7-E172-4E53-93C3-BA0E959A4759"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface IFilterEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnFilterTypeChanged([In] enFilterType FilterType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnFilterSettingsChanged([In] enFilterType FilterType, [In] int Factor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnNumberOfFramesChanged([In] int NumberOfFrames);
        /// <summary>
        /// Controllable arrives as an int, unlike the bool in
        /// IGISHeaterStateControlEvents.OnControllableChanged, so handlers test it against zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnControllableChanged([In] int Controllable);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnFilterRestarted();
    }

    [ComVisible(false)]
    public delegate void IFilterEvents_OnControllableChangedEventHandler([In] int Controllable);

    [ComVisible(false)]
    public delegate void IFilterEvents_OnFilterRestartedEventHandler();

    [ComVisible(false)]
    public delegate void IFilterEvents_OnFilterSettingsChangedEventHandler([In] enFilterType FilterType, [In] int Factor);

    [ComVisible(false)]
    public delegate void IFilterEvents_OnFilterTypeChangedEventHandler([In] enFilterType FilterType);

    [ComVisible(false)]
    public delegate void IFilterEvents_OnNumberOfFramesChangedEventHandler([In] int NumberOfFrames);

    /// <summary>
    /// Two read-write properties, with each get and set taking its own vtable slot, getter first,
    /// so this declaration order fixes four slots.
    /// </summary>
    [ComImport, Guid("C65E764D-D276-4C68-B057-1AF8E76F33F2"), InterfaceType(1), TypeLibType(0x100)]
    public interface IFlipParameters
    {
        [DispId(0x60010000)]
        BulkMoveStrategy BulkMoveStrategy { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x60010002)]
        TargetPositionAfterFlip TargetPositionAfterFlip { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }

    /// <summary>
    /// GetHomingState returns the same enum that IFluorescenceMicroscopeEvents.OnHomingStateChanged
    /// delivers, so the state can be either polled or received as an event.
    /// </summary>
    [ComImport, Guid("A8861E86-FEC9-4695-9B18-239E1CCB6D42"), InterfaceType(1), TypeLibType(0x100)]
    public interface IFluorescenceMicroscope
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        FluorescenceMicroscopeHomingState GetHomingState();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Home();
    }

    /// <summary>
    /// DefaultMember names the single DispId 0 callback.
    /// </summary>
    [ComImport, Guid("2B00F58E-D8C1-40A3-9215-DA5DA760F390"), DefaultMember("OnHomingStateChanged"), InterfaceType((short)2), TypeLibType((short)0x1000)]
    public interface IFluorescenceMicroscopeEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        void OnHomingStateChanged([In] FluorescenceMicroscopeHomingState State);
    }

    [ComVisible(false)]
    public delegate void IFluorescenceMicroscopeEvents_OnHomingStateChangedEventHandler([In] FluorescenceMicroscopeHomingState State);

    /// <summary>
    /// Position limits come as three pairs of out values: unqualified, physical and logical. The
    /// events interface below reports changes to the physical and logical pairs only.
    /// </summary>
    [ComImport, TypeLibType(0x100), Guid("738850AE-A4AF-4CBD-9CFC-DF21FDFDB0A3"), InterfaceType(1)]
    public interface IFluorescenceMicroscopeNavigation
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        FluorescenceMicroscopeNavigationState GetState();
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetCurrentPosition();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveToPosition([In] double Position);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveToPositionInFullRange([In] double Position);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Stop();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPositionLimits(out double minimumPosition, out double maximumPosition);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPositionLimitsPhysical(out double minimumPosition, out double maximumPosition);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPositionLimitsLogical(out double minimumPosition, out double maximumPosition);
    }

    /// <summary>
    /// Each limit event delivers minimum and maximum in one call, so a handler receives both bounds
    /// of a pair together.
    /// </summary>
    [ComImport, DefaultMember("OnStateChanged"), InterfaceType((short)2), TypeLibType((short)0x1000), Guid("717A5B13-44D4-4A3B-94BD-7B15F02AF5CF")]
    public interface IFluorescenceMicroscopeNavigationEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        void OnStateChanged([In] FluorescenceMicroscopeNavigationState State);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnPositionLimitsPhysicalChanged([In] double minimumPosition, [In] double maximumPosition);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnPositionLimitsLogicalChanged([In] double minimumPosition, [In] double maximumPosition);
    }

    [ComVisible(false)]
    public delegate void IFluorescenceMicroscopeNavigationEvents_OnPositionLimitsLogicalChangedEventHandler([In] double minimumPosition, [In] double maximumPosition);

    [ComVisible(false)]
    public delegate void IFluorescenceMicroscopeNavigationEvents_OnPositionLimitsPhysicalChangedEventHandler([In] double minimumPosition, [In] double maximumPosition);

    [ComVisible(false)]
    public delegate void IFluorescenceMicroscopeNavigationEvents_OnStateChangedEventHandler([In] FluorescenceMicroscopeNavigationState State);

    /// <summary>
    /// Variables are addressed by BSTR name, and GetAllFrozen returns a single BSTR, so any list
    /// format inside it is set by the COM side.
    /// </summary>
    [ComImport, Guid("BD72211D-8745-4FF8-AA35-E4A0A924655A"), InterfaceType(1), TypeLibType(0x100)]
    public interface IFreezer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetFrozen([In, MarshalAs(UnmanagedType.BStr)] string variableName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFrozen([In, MarshalAs(UnmanagedType.BStr)] string variableName, [In] bool frozen);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Recalculate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAllFrozen();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnfreezeAll();
    }

    /// <summary>
    /// A dual interface whose DispIds are 4 and 5, which late-bound callers must use. Managed calls
    /// still go by vtable order.
    /// </summary>
    [ComImport, Guid("7B68E79D-409A-4BAE-987F-8FC2D71F080C"), TypeLibType(0x1040)]
    public interface IFullFrameSettings
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void GetResolution(out int Width, out int Height, out int Depth);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void SetResolution([In] int Width, [In] int Height, [In] int Depth);
    }

    [ComImport, InterfaceType(2), Guid("0044D42C-D4E3-4EC4-827B-8A96EFE7CA5E"), TypeLibType((short)0x1000)]
    public interface IFullFrameSettingsEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnResolutionChanged([In] int Width, [In] int Height, [In] int Depth);
    }

    [ComVisible(false)]
    public delegate void IFullFrameSettingsEvents_OnResolutionChangedEventHandler([In] int Width, [In] int Height, [In] int Depth);

    /// <summary>
    /// A collection of IGISPort items, enumerated the same way as IFibGunControlStates.
    /// </summary>
    [ComImport, TypeLibType(0x1040), Guid("80C3C766-E874-467A-BD31-33DCDFCE83C6")]
    public interface IGIS : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Count and the indexer carry no DispId or MethodImpl attribute. They still occupy vtable
        /// slots after GetEnumerator, Count's getter before the indexer's getter.
        /// </summary>
        int Count { get; }
        IGISPort this[int index] { get; }
    }

    [ComImport, TypeLibType((short)0x1000), InterfaceType((short)2), Guid("35EB1F44-F5DA-40DE-9461-B26F880FEF8F")]
    public interface IGISEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnGISStateChanged([In] enGISState State);
    }

    /// <summary>
    /// SetTargetValue requests a heater state and Value reads the current one. The events interface
    /// reports the two separately through OnTargetValueChanged and OnValueChanged.
    /// </summary>
    [ComImport, TypeLibType(0x1040), Guid("A36CC2DC-52D1-4BF6-AFD3-8F052B7C3F5B")]
    public interface IGISHeaterStateControl
    {
        /// <summary>
        /// CallType is optional, and omitting it passes default(enCallType), the enum's zero value.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void SetTargetValue([In] enGISHeaterState State, [In] enCallType CallType = default(enCallType));
        enGISHeaterState Value { get; }
    }

    /// <summary>
    /// DispIds run from 1 to 9 but are declared out of order. Because dispinterface calls are
    /// matched by DispId, the order here doesn't matter, but changing any DispId would route
    /// callbacks to the wrong method.
    /// </summary>
    [ComImport, Guid("44681ED1-8CED-4820-BF5F-EB70F38FFFFC"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface IGISHeaterStateControlEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnValueChanged([In] enGISHeaterState State);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnTargetValueChanged([In] enGISHeaterState State);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void OnFinished();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnControllableChanged([In] bool Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnAbortableChanged([In] bool Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void OnStateAllowedChanged([In] enGISHeaterState State);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void OnStateDisallowedChanged([In] enGISHeaterState State);
        /// <summary>
        /// MarshalAs Error marshals the int as an HRESULT (SCODE) error code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);
        /// <summary>
        /// DispId 1 belongs to this member even though it is declared last.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void _OnSynchronizedChanged([In] int Value);
    }

    /// <summary>
    /// One delegate per IGISHeaterStateControlEvents method, each with matching parameters,
    /// including the MarshalAs Error attribute on the error code.
    /// </summary>
    [ComVisible(false)]
    public delegate void IGISHeaterStateControlEvents_OnAbortableChangedEventHandler([In] bool Value);

    [ComVisible(false)]
    public delegate void IGISHeaterStateControlEvents_OnControllableChangedEventHandler([In] bool Value);

    [ComVisible(false)]
    public delegate void IGISHeaterStateControlEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Error)] int Error);

    [ComVisible(false)]
    public delegate void IGISHeaterStateControlEvents_OnFinishedEventHandler();

    [ComVisible(false)]
    public delegate void IGISHeaterStateControlEvents_OnStateAllowedChangedEventHandler([In] enGISHeaterState State);

    [ComVisible(false)]
    public delegate void IGISHeaterStateControlEvents_OnStateDisallowedChangedEventHandler([In] enGISHeaterState State);

    [ComVisible(false)]
    public delegate void IGISHeaterStateControlEvents_OnTargetValueChangedEventHandler([In] enGISHeaterState State);

    [ComVisible(false)]
    public delegate void IGISHeaterStateControlEvents_OnValueChangedEventHandler([In] enGISHeaterState State);

    [ComVisible(false)]
    public delegate void IGISHeaterStateControlEvents__OnSynchronizedChangedEventHandler([In] int Value);
}
