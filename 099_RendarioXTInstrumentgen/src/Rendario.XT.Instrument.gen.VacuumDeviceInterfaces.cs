/*
 * Declares the managed views of a set of COM vacuum-device objects and of their event sources, so
 * .NET code can query Igp, needle-valve and on/off devices, set mode, PLA family and PLA type
 * values, and receive change notifications. Query interfaces marked InterfaceIsIUnknown are called
 * through the vtable, so their member order is the call contract. The dual interfaces are reached
 * both by vtable and by DispId, and the event interfaces are pure dispatch interfaces matched on
 * DispId alone. The collection interfaces expose enum values by index, by name and through an
 * IEnumVARIANT-backed enumerator, and the delegates at the end give one handler type per event
 * method.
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
    /// Vtable-only interface: the runtime calls each member by its slot in declaration order, so
    /// adding, removing or reordering members shifts every later slot and sends calls to the wrong
    /// native method. Because no member uses PreserveSig, a failing HRESULT from the device object
    /// surfaces as an exception rather than as a return value.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("74C919F8-329E-45DB-8960-FCA67BCB5E39"), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IVacuumIgp
    {
        /// <summary>
        /// Results come back through out parameters because the native method's own return value is
        /// the HRESULT; the out value is only meaningful when the call did not throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetState(out VacuumIgpState pState);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPressureBand(out VacuumPressureBand pPressureBand);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPressure(out double pdPressurePa);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRelativeValue(out double percentage);
        /// <summary>
        /// Unlike the Get methods above, the color is the managed return value, which maps to the
        /// native method's trailing retval parameter; failure handling through the HRESULT is the
        /// same.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        VacuumDeviceColor GetDeviceColor();
    }

    /// <summary>
    /// Outgoing event interface of the Igp object, invoked through IDispatch, so each incoming call
    /// is matched by DispId rather than by position or name. DefaultMember names OnStateChanged,
    /// the DispId 0 method, as the interface's default member.
    /// </summary>
    [ComImport, Guid("0B711A68-E511-49B4-A0CC-5ABAA7FB98BD"), DefaultMember("OnStateChanged"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IVacuumIgpEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        void OnStateChanged([In] VacuumIgpState State);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void OnPressureBandChanged([In] VacuumPressureBand pressureBand);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void OnPressureChanged([In] double Pressure);
        /// <summary>
        /// DispId 100 is also used for OnColorChanged on the needle-valve and on/off event
        /// interfaces, so the color event keeps the same id across all three device kinds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        void OnColorChanged([In] VacuumDeviceColor Color);
    }

    /// <summary>
    /// Event interface for the mode value; the same nine DispIds, 1 through 9, recur with the same
    /// method names on the PLA family and PLA type event interfaces, which differ only in the enum
    /// carried by the state events.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("4756F012-F97B-4B30-B19E-A8F0F84AEFED"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IVacuumModeEvents
    {
        /// <summary>
        /// OnValueChanged and OnTargetValueChanged carry the same enum type, so a handler must rely
        /// on which method fired, not on the argument, to tell the current value from the target.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In] enVacuumMode State);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void OnTargetValueChanged([In] enVacuumMode State);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void OnFinished();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void OnControllableChanged([In] bool Value);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void OnAbortableChanged([In] bool Value);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void OnStateAllowedChanged([In] enVacuumMode State);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void OnStateDisallowedChanged([In] enVacuumMode State);
        /// <summary>
        /// MarshalAs(UnmanagedType.Error) marks the int as an HRESULT-style code; it arrives as a
        /// plain argument rather than being thrown, so the handler must inspect the code itself.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);
        /// <summary>
        /// Declared last but bound by DispId 1, which works on a dispatch interface because
        /// position plays no part in the call; note the argument is an int, not a bool like the
        /// other flag events.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void _OnSynchronizedChanged([In] int Value);
    }

    /// <summary>
    /// No InterfaceType is given, so the interop default of a dual interface applies: late-bound
    /// callers use DispIds, but early-bound calls from .NET go through the vtable in declaration
    /// order.
    /// </summary>
    [ComImport, Guid("6F140715-60AE-4FEA-96EA-E18F0E9FE375"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVacuumMode
    {
        /// <summary>
        /// CallType is optional, so callers may omit it, in which case the enCallType value 0 is
        /// passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void SetTargetValue([In] enVacuumMode State, [In] enCallType CallType = 0);
        /// <summary>
        /// These members carry no DispId or MethodImpl attribute, so their early-bound vtable slots
        /// follow purely from their position after SetTargetValue; keeping this order is needed for
        /// calls to reach the right native getter.
        /// </summary>
        enVacuumMode TargetValue { get; }
        enVacuumMode Value { get; }
        bool IsControllable { get; }
        /// <summary>
        /// Returns the collection interface declared below, which lists enVacuumMode values and
        /// maps them to and from names.
        /// </summary>
        IVacuumModes AvailableStates { get; }
        /// <summary>
        /// Written as a get_-named method with an argument, the shape C# uses for a parameterized
        /// COM property, since the language has no named indexed properties.
        /// </summary>
        bool get_IsStateAllowed([In] enVacuumMode State);
    }

    /// <summary>
    /// Collection of enVacuumMode values; extending IEnumerable lets foreach run over the COM
    /// object, while the indexer, Count and the name lookups each bind through a fixed DispId.
    /// </summary>
    [ComImport, Guid("FB9B7A06-DD31-4A0C-857C-001E4F7D79B1"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVacuumModes : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enum id; the custom marshaler wraps the native
        /// IEnumVARIANT in an IEnumerator, and new hides IEnumerable.GetEnumerator so this
        /// marshaled version is the one bound.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 makes the indexer the default value member, so late-bound clients can index the
        /// collection directly; no index range is checked on the managed side, the COM object
        /// decides what is valid.
        /// </summary>
        [DispId(0)]
        enVacuumMode this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        int Count { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// SpecialName together with the get_ prefix marks these three as parameterized property
        /// accessors; names cross as BSTRs, StateByName mapping a name to its enum value and
        /// NameByState the reverse.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(3)]
        enVacuumMode get_StateByName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4), SpecialName]
        bool get_IsStateMember([In] enVacuumMode State);
        [DispId(5), SpecialName, MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In] enVacuumMode State);
    }

    /// <summary>
    /// Vtable-only like the Igp interface, with the same GetState and GetDeviceColor pattern, so
    /// the same rule holds: member order is the binding and must not change.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("30FFCB86-52B4-4486-8FC5-7E1C9188B8AE"), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IVacuumNeedleValve
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetState(out VacuumNeedleValveState pState);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetValue(out double pdValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        VacuumDeviceColor GetDeviceColor();
    }

    /// <summary>
    /// DispId 0 for state and 100 for color match the Igp events, while DispId 1 here carries the
    /// valve value as a double instead of a pressure band.
    /// </summary>
    [ComImport, Guid("3864DD82-5B64-43AD-86CC-6B964E067E56"), DefaultMember("OnStateChanged"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IVacuumNeedleValveEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        void OnStateChanged([In] VacuumNeedleValveState State);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void OnValueChanged([In] double Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        void OnColorChanged([In] VacuumDeviceColor Color);
    }

    /// <summary>
    /// Smallest device query interface: only a state and a color, bound in that vtable order.
    /// </summary>
    [ComImport, Guid("BC71BE95-361F-4CA4-AE6F-A62EE04ED892"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVacuumOnOffDevice
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetState(out VacuumOnOffDeviceState pState);
        [MethodImpl(MethodImplOptions.InternalCall)]
        VacuumDeviceColor GetDeviceColor();
    }

    /// <summary>
    /// Two-event sink for on/off devices, keeping state at DispId 0, the default member, and color
    /// at DispId 100.
    /// </summary>
    [ComImport, Guid("D9913880-3AC4-439F-9DA7-6554DE0AA68B"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("OnStateChanged")]
    public interface IVacuumOnOffDeviceEvents
    {
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
        void OnStateChanged([In] VacuumOnOffDeviceState State);
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        void OnColorChanged([In] VacuumDeviceColor Color);
    }

    /// <summary>
    /// Same layout and DispIds as IVacuumModes with enVacuumPLAFamily in place of enVacuumMode, so
    /// code written against one collection carries over to the other member for member.
    /// </summary>
    [ComImport, Guid("7B108204-9F00-40A7-9D01-3DECF4CEE9A9"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVacuumPLAFamilies : IEnumerable
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(0)]
        enVacuumPLAFamily this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        int Count { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        enVacuumPLAFamily get_StateByName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        bool get_IsStateMember([In] enVacuumPLAFamily State);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall), SpecialName][return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In] enVacuumPLAFamily State);
    }

    /// <summary>
    /// Exposes only SetTargetValue; within these declarations the resulting value is visible only
    /// through OnValueChanged and OnTargetValueChanged of IVacuumPLAFamilyEvents.
    /// </summary>
    [ComImport, Guid("24CC2F58-B7AF-4234-A03B-7A7C8585CC83"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVacuumPLAFamily
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void SetTargetValue([In] enVacuumPLAFamily State, [In] enCallType CallType = 0);
    }

    /// <summary>
    /// Mirrors IVacuumModeEvents DispId for DispId; handlers for the two differ only in the enum
    /// type of the state arguments.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("33C4ABDB-A041-4186-9838-920A6F4EAE78"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IVacuumPLAFamilyEvents
    {
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In] enVacuumPLAFamily State);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void OnTargetValueChanged([In] enVacuumPLAFamily State);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void OnFinished();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void OnControllableChanged([In] bool Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void OnAbortableChanged([In] bool Value);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void OnStateAllowedChanged([In] enVacuumPLAFamily State);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void OnStateDisallowedChanged([In] enVacuumPLAFamily State);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void _OnSynchronizedChanged([In] int Value);
    }

    /// <summary>
    /// Same single-method shape as IVacuumPLAFamily, taking an enVacuumPLAType target and the same
    /// optional CallType defaulting to 0.
    /// </summary>
    [ComImport, Guid("D0473DCA-5D7F-4AE9-8EB8-05B61656CF75"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVacuumPLAType
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void SetTargetValue([In] enVacuumPLAType State, [In] enCallType CallType = 0);
    }

    /// <summary>
    /// Third use of the mode event layout, here for enVacuumPLAType, with identical DispIds and
    /// parameter kinds.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("7D347A32-7D2F-474B-BA73-9709F3E15A0A")]
    public interface IVacuumPLATypeEvents
    {
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In] enVacuumPLAType State);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void OnTargetValueChanged([In] enVacuumPLAType State);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void OnFinished();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void OnControllableChanged([In] bool Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void OnAbortableChanged([In] bool Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void OnStateAllowedChanged([In] enVacuumPLAType State);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void OnStateDisallowedChanged([In] enVacuumPLAType State);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void _OnSynchronizedChanged([In] int Value);
    }

    /// <summary>
    /// Each delegate below mirrors one event method's parameter list, including its In and
    /// MarshalAs attributes, so a handler can be attached for that single notification;
    /// ComVisible(false) keeps the delegates out of COM's view. Names join the event interface and
    /// method name, and the double underscore in the _OnSynchronizedChanged handlers comes from the
    /// method's own leading underscore.
    /// </summary>
    [ComVisible(false)]
    public delegate void IVacuumIgpEvents_OnColorChangedEventHandler([In] VacuumDeviceColor Color);
    [ComVisible(false)]
    public delegate void IVacuumIgpEvents_OnPressureBandChangedEventHandler([In] VacuumPressureBand pressureBand);
    [ComVisible(false)]
    public delegate void IVacuumIgpEvents_OnPressureChangedEventHandler([In] double Pressure);
    [ComVisible(false)]
    public delegate void IVacuumIgpEvents_OnStateChangedEventHandler([In] VacuumIgpState State);
    [ComVisible(false)]
    public delegate void IVacuumModeEvents_OnAbortableChangedEventHandler([In] bool Value);
    [ComVisible(false)]
    public delegate void IVacuumModeEvents_OnControllableChangedEventHandler([In] bool Value);
    /// <summary>
    /// Keeps the Error marshaling of OnError, so the handler receives the same raw int code the
    /// sink method gets.
    /// </summary>
    [ComVisible(false)]
    public delegate void IVacuumModeEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Error)] int Error);
    /// <summary>
    /// Parameterless to match OnFinished, which carries no data.
    /// </summary>
    [ComVisible(false)]
    public delegate void IVacuumModeEvents_OnFinishedEventHandler();
    [ComVisible(false)]
    public delegate void IVacuumModeEvents_OnStateAllowedChangedEventHandler([In] enVacuumMode State);
    [ComVisible(false)]
    public delegate void IVacuumModeEvents_OnStateDisallowedChangedEventHandler([In] enVacuumMode State);
    [ComVisible(false)]
    public delegate void IVacuumModeEvents_OnTargetValueChangedEventHandler([In] enVacuumMode State);
    [ComVisible(false)]
    public delegate void IVacuumModeEvents_OnValueChangedEventHandler([In] enVacuumMode State);
    [ComVisible(false)]
    public delegate void IVacuumModeEvents__OnSynchronizedChangedEventHandler([In] int Value);
    [ComVisible(false)]
    public delegate void IVacuumNeedleValveEvents_OnColorChangedEventHandler([In] VacuumDeviceColor Color);
    [ComVisible(false)]
    public delegate void IVacuumNeedleValveEvents_OnStateChangedEventHandler([In] VacuumNeedleValveState State);
    [ComVisible(false)]
    public delegate void IVacuumNeedleValveEvents_OnValueChangedEventHandler([In] double Value);
    [ComVisible(false)]
    public delegate void IVacuumOnOffDeviceEvents_OnColorChangedEventHandler([In] VacuumDeviceColor Color);
    [ComVisible(false)]
    public delegate void IVacuumOnOffDeviceEvents_OnStateChangedEventHandler([In] VacuumOnOffDeviceState State);
    [ComVisible(false)]
    public delegate void IVacuumPLAFamilyEvents_OnAbortableChangedEventHandler([In] bool Value);
    [ComVisible(false)]
    public delegate void IVacuumPLAFamilyEvents_OnControllableChangedEventHandler([In] bool Value);
    [ComVisible(false)]
    public delegate void IVacuumPLAFamilyEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Error)] int Error);
    [ComVisible(false)]
    public delegate void IVacuumPLAFamilyEvents_OnFinishedEventHandler();
    [ComVisible(false)]
    public delegate void IVacuumPLAFamilyEvents_OnStateAllowedChangedEventHandler([In] enVacuumPLAFamily State);
    [ComVisible(false)]
    public delegate void IVacuumPLAFamilyEvents_OnStateDisallowedChangedEventHandler([In] enVacuumPLAFamily State);
    [ComVisible(false)]
    public delegate void IVacuumPLAFamilyEvents_OnTargetValueChangedEventHandler([In] enVacuumPLAFamily State);
    [ComVisible(false)]
    public delegate void IVacuumPLAFamilyEvents_OnValueChangedEventHandler([In] enVacuumPLAFamily State);
    [ComVisible(false)]
    public delegate void IVacuumPLAFamilyEvents__OnSynchronizedChangedEventHandler([In] int Value);
    [ComVisible(false)]
    public delegate void IVacuumPLATypeEvents_OnAbortableChangedEventHandler([In] bool Value);
    [ComVisible(false)]
    public delegate void IVacuumPLATypeEvents_OnControllableChangedEventHandler([In] bool Value);
    [ComVisible(false)]
    public delegate void IVacuumPLATypeEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Error)] int Error);
    [ComVisible(false)]
    public delegate void IVacuumPLATypeEvents_OnFinishedEventHandler();
    [ComVisible(false)]
    public delegate void IVacuumPLATypeEvents_OnStateAllowedChangedEventHandler([In] enVacuumPLAType State);
    [ComVisible(false)]
    public delegate void IVacuumPLATypeEvents_OnStateDisallowedChangedEventHandler([In] enVacuumPLAType State);
    [ComVisible(false)]
    public delegate void IVacuumPLATypeEvents_OnTargetValueChangedEventHandler([In] enVacuumPLAType State);
    [ComVisible(false)]
    public delegate void IVacuumPLATypeEvents_OnValueChangedEventHandler([In] enVacuumPLAType State);
    /// <summary>
    /// Last of the handler types; the 36 delegates cover every method of the six event interfaces
    /// above, one each.
    /// </summary>
    [ComVisible(false)]
    public delegate void IVacuumPLATypeEvents__OnSynchronizedChangedEventHandler([In] int Value);
}
