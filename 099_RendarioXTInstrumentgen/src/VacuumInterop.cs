/*
 * Declares managed views of COM interfaces for vacuum controls. Setter interfaces assign a target
 * state for bake-out, column heater and clean-connect flush modes. Collection interfaces enumerate
 * the states of one enum type and map between states and names. Dispatch-only event interfaces
 * report new states, flags or HRESULT errors. Casting a COM object to one of these interfaces
 * makes the runtime query it by the interface's Guid, and each call is then forwarded by vtable
 * slot or by DispId. No state is kept here, and the ComVisible(false) delegates copy the event
 * method signatures one to one so each notification can have a typed handler.
 */
using System.Collections;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// The Error argument is marshaled as an HRESULT, so the handler receives the raw int code. It
    /// is not turned into an exception.
    /// </summary>
    [ComVisible(false)]
    public delegate void IVacuumAutoFloodModeEvents_OnErrorEventHandler([In] [MarshalAs(UnmanagedType.Error)] int Error);
    [ComVisible(false)]
    public delegate void IVacuumAutoFloodModeEvents_OnFinishedEventHandler();
    [ComVisible(false)]
    public delegate void IVacuumAutoFloodModeEvents_OnStateAllowedChangedEventHandler([In] enVacuumAutoFloodMode State);
    [ComVisible(false)]
    public delegate void IVacuumAutoFloodModeEvents_OnStateDisallowedChangedEventHandler([In] enVacuumAutoFloodMode State);
    [ComVisible(false)]
    public delegate void IVacuumAutoFloodModeEvents_OnTargetValueChangedEventHandler([In] enVacuumAutoFloodMode State);
    [ComVisible(false)]
    public delegate void IVacuumAutoFloodModeEvents_OnValueChangedEventHandler([In] enVacuumAutoFloodMode State);
    [ComVisible(false)]
    public delegate void IVacuumAutoFloodModeEvents__OnSynchronizedChangedEventHandler([In] int Value);

    /// <summary>
    /// Dual interface: because no InterfaceType attribute overrides it, member declaration order
    /// sets the vtable slots after IDispatch. Reordering, inserting or removing members makes
    /// early-bound calls hit the wrong server method.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("AFE696A8-672B-4D87-9C2A-1CF4CAB1297A")]
    public interface IVacuumAutoFloodModes : IEnumerable
    {
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the server's IEnumVARIANT as an
        /// IEnumerator so that foreach works. The new modifier hides IEnumerable.GetEnumerator so
        /// this marshaled version is the one called.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 is the default member, so late-bound callers can index the collection directly.
        /// Whether Index starts at 0 or 1 is decided by the server.
        /// </summary>
        [DispId(0)]
        enVacuumAutoFloodMode this[[In] int Index] { [DispId(0)] get; }

        [DispId(2)]
        int Count { [DispId(2)] get; }

        /// <summary>
        /// Maps a name to its state. A failing HRESULT from the server, for example for an unknown
        /// name, surfaces as a COMException because signatures are not preserved.
        /// </summary>
        [DispId(3)]
        enVacuumAutoFloodMode get_StateByName([In] [MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Tests whether a state belongs to this collection. This lets callers check a value before
        /// passing it to a setter.
        /// </summary>
        [DispId(4)]
        bool get_IsStateMember([In] enVacuumAutoFloodMode State);

        /// <summary>
        /// The returned BSTR is converted to a managed string and released by the marshaler.
        /// Callers own no native memory.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In] enVacuumAutoFloodMode State);
    }

    /// <summary>
    /// Write-only control: it exposes only the setter, with DispId 1. The current value is reported
    /// through the matching events interface.
    /// </summary>
    [ComImport]
    [Guid("23930F4F-97C2-4CE9-A461-DBAE09B87F7D")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IVacuumBakeOut
    {
        /// <summary>
        /// CallType is an optional parameter whose default is the enum's zero value. C# bakes
        /// optional values into each call site, so changing this default needs callers to be
        /// recompiled.
        /// </summary>
        [DispId(1)]
        void SetTargetValue([In] enVacuumBakeOut_GIVBehavior State, [In] enCallType CallType = default(enCallType));
    }

    [ComImport]
    [Guid("F6593094-4067-448B-998E-7B4FA7734D51")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IVacuumBakeOutEColumnHeater
    {
        [DispId(1)]
        void SetTargetValue([In] enVacuumBakeOut_EColumnHeaterBehavior State, [In] enCallType CallType = default(enCallType));
    }

    /// <summary>
    /// Collection of column-heater behaviours with the same DispId layout as the other state
    /// collections. The vtable-order rule applies here too.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("79D72218-EDCB-4895-BB5C-CB814833DEBF")]
    public interface IVacuumBakeOutEColumnHeaters : IEnumerable
    {
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(0)]
        enVacuumBakeOut_EColumnHeaterBehavior this[[In] int Index] { [DispId(0)] get; }

        [DispId(2)]
        int Count { [DispId(2)] get; }

        [DispId(3)]
        enVacuumBakeOut_EColumnHeaterBehavior get_StateByName([In] [MarshalAs(UnmanagedType.BStr)] string Name);

        [DispId(4)]
        bool get_IsStateMember([In] enVacuumBakeOut_EColumnHeaterBehavior State);

        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In] enVacuumBakeOut_EColumnHeaterBehavior State);
    }

    /// <summary>
    /// Setter for the bake-out mode. Its DispId and parameter layout match the other setters,
    /// differing only in the state enum.
    /// </summary>
    [ComImport]
    [Guid("D2A8DC5C-9F80-40AE-9A9E-D768B8157E92")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IVacuumBakeOutMode
    {
        [DispId(1)]
        void SetTargetValue([In] enVacuumBakeOutMode State, [In] enCallType CallType = default(enCallType));
    }

    /// <summary>
    /// Pure dispinterface: notifications arrive through IDispatch::Invoke keyed by DispId.
    /// Declaration order does not matter here, but each DispId must match the server's outgoing
    /// interface. The ids 1 to 9 are each used once.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("FD67CFFC-E262-4C40-B1D8-60443A363D65")]
    public interface IVacuumBakeOutModeEvents
    {
        /// <summary>
        /// Raised with the state the control has actually reached. This can differ from the target
        /// reported by OnTargetValueChanged.
        /// </summary>
        [DispId(4)]
        void OnValueChanged([In] enVacuumBakeOutMode State);

        [DispId(5)]
        void OnTargetValueChanged([In] enVacuumBakeOutMode State);

        /// <summary>
        /// Carries no arguments, so a handler must read any result from earlier notifications.
        /// </summary>
        [DispId(9)]
        void OnFinished();

        /// <summary>
        /// Reports whether the control currently accepts commands. OnAbortableChanged reports the
        /// same kind of flag for aborting.
        /// </summary>
        [DispId(2)]
        void OnControllableChanged([In] bool Value);

        [DispId(3)]
        void OnAbortableChanged([In] bool Value);

        /// <summary>
        /// Together with OnStateDisallowedChanged, this lets a client track which states may be
        /// requested at the moment.
        /// </summary>
        [DispId(6)]
        void OnStateAllowedChanged([In] enVacuumBakeOutMode State);

        [DispId(7)]
        void OnStateDisallowedChanged([In] enVacuumBakeOutMode State);

        /// <summary>
        /// Error is marshaled as an HRESULT and passed as a plain int.
        /// </summary>
        [DispId(8)]
        void OnError([In] [MarshalAs(UnmanagedType.Error)] int Error);

        /// <summary>
        /// The leading underscore is part of the dispatched name. It is kept in the handler
        /// delegate name, which therefore has a double underscore.
        /// </summary>
        [DispId(1)]
        void _OnSynchronizedChanged([In] int Value);
    }

    /// <summary>
    /// Nine delegates follow, one for each method of IVacuumBakeOutModeEvents, with identical
    /// parameter types and marshaling.
    /// </summary>
    [ComVisible(false)]
    public delegate void IVacuumBakeOutModeEvents_OnAbortableChangedEventHandler([In] bool Value);
    [ComVisible(false)]
    public delegate void IVacuumBakeOutModeEvents_OnControllableChangedEventHandler([In] bool Value);
    [ComVisible(false)]
    public delegate void IVacuumBakeOutModeEvents_OnErrorEventHandler([In] [MarshalAs(UnmanagedType.Error)] int Error);
    [ComVisible(false)]
    public delegate void IVacuumBakeOutModeEvents_OnFinishedEventHandler();
    [ComVisible(false)]
    public delegate void IVacuumBakeOutModeEvents_OnStateAllowedChangedEventHandler([In] enVacuumBakeOutMode State);
    [ComVisible(false)]
    public delegate void IVacuumBakeOutModeEvents_OnStateDisallowedChangedEventHandler([In] enVacuumBakeOutMode State);
    [ComVisible(false)]
    public delegate void IVacuumBakeOutModeEvents_OnTargetValueChangedEventHandler([In] enVacuumBakeOutMode State);
    [ComVisible(false)]
    public delegate void IVacuumBakeOutModeEvents_OnValueChangedEventHandler([In] enVacuumBakeOutMode State);
    [ComVisible(false)]
    public delegate void IVacuumBakeOutModeEvents__OnSynchronizedChangedEventHandler([In] int Value);

    /// <summary>
    /// Lists the bake-out mode states accepted by IVacuumBakeOutMode.SetTargetValue, using the
    /// shared collection layout.
    /// </summary>
    [ComImport]
    [Guid("1B759173-8E4E-46F2-A9DD-C32DF5A3379D")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IVacuumBakeOutModes : IEnumerable
    {
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(0)]
        enVacuumBakeOutMode this[[In] int Index] { [DispId(0)] get; }

        [DispId(2)]
        int Count { [DispId(2)] get; }

        [DispId(3)]
        enVacuumBakeOutMode get_StateByName([In] [MarshalAs(UnmanagedType.BStr)] string Name);

        [DispId(4)]
        bool get_IsStateMember([In] enVacuumBakeOutMode State);

        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In] enVacuumBakeOutMode State);
    }

    /// <summary>
    /// Event layout identical to IVacuumBakeOutModeEvents, including each DispId. Only the state
    /// type is enVacuumBakeOut_EColumnHeaterBehavior.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("5338D76B-621D-441C-99D8-957DA16B2381")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IVacuumBakeOut_EColumnHeaterBehavior_Events
    {
        [DispId(4)]
        void OnValueChanged([In] enVacuumBakeOut_EColumnHeaterBehavior State);

        [DispId(5)]
        void OnTargetValueChanged([In] enVacuumBakeOut_EColumnHeaterBehavior State);

        [DispId(9)]
        void OnFinished();

        [DispId(2)]
        void OnControllableChanged([In] bool Value);

        [DispId(3)]
        void OnAbortableChanged([In] bool Value);

        [DispId(6)]
        void OnStateAllowedChanged([In] enVacuumBakeOut_EColumnHeaterBehavior State);

        [DispId(7)]
        void OnStateDisallowedChanged([In] enVacuumBakeOut_EColumnHeaterBehavior State);

        [DispId(8)]
        void OnError([In] [MarshalAs(UnmanagedType.Error)] int Error);

        [DispId(1)]
        void _OnSynchronizedChanged([In] int Value);
    }

    /// <summary>
    /// Handlers for the column heater events, one per dispatched method, with matching signatures.
    /// </summary>
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_EColumnHeaterBehavior_Events_OnAbortableChangedEventHandler([In] bool Value);
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_EColumnHeaterBehavior_Events_OnControllableChangedEventHandler([In] bool Value);
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_EColumnHeaterBehavior_Events_OnErrorEventHandler([In] [MarshalAs(UnmanagedType.Error)] int Error);
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_EColumnHeaterBehavior_Events_OnFinishedEventHandler();
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_EColumnHeaterBehavior_Events_OnStateAllowedChangedEventHandler([In] enVacuumBakeOut_EColumnHeaterBehavior State);
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_EColumnHeaterBehavior_Events_OnStateDisallowedChangedEventHandler([In] enVacuumBakeOut_EColumnHeaterBehavior State);
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_EColumnHeaterBehavior_Events_OnTargetValueChangedEventHandler([In] enVacuumBakeOut_EColumnHeaterBehavior State);
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_EColumnHeaterBehavior_Events_OnValueChangedEventHandler([In] enVacuumBakeOut_EColumnHeaterBehavior State);
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_EColumnHeaterBehavior_Events__OnSynchronizedChangedEventHandler([In] int Value);

    /// <summary>
    /// Same DispId layout again, carrying enVacuumBakeOut_GIVBehavior. This is the type
    /// IVacuumBakeOut.SetTargetValue takes.
    /// </summary>
    [ComImport]
    [Guid("67BFF76F-29EB-4C16-AAAF-8EB3BCE10493")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IVacuumBakeOut_GIVBehavior_Events
    {
        [DispId(4)]
        void OnValueChanged([In] enVacuumBakeOut_GIVBehavior State);

        [DispId(5)]
        void OnTargetValueChanged([In] enVacuumBakeOut_GIVBehavior State);

        [DispId(9)]
        void OnFinished();

        [DispId(2)]
        void OnControllableChanged([In] bool Value);

        [DispId(3)]
        void OnAbortableChanged([In] bool Value);

        [DispId(6)]
        void OnStateAllowedChanged([In] enVacuumBakeOut_GIVBehavior State);

        [DispId(7)]
        void OnStateDisallowedChanged([In] enVacuumBakeOut_GIVBehavior State);

        [DispId(8)]
        void OnError([In] [MarshalAs(UnmanagedType.Error)] int Error);

        [DispId(1)]
        void _OnSynchronizedChanged([In] int Value);
    }

    /// <summary>
    /// Handlers for the GIV behaviour events, in the same one-to-one form.
    /// </summary>
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_GIVBehavior_Events_OnAbortableChangedEventHandler([In] bool Value);
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_GIVBehavior_Events_OnControllableChangedEventHandler([In] bool Value);
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_GIVBehavior_Events_OnErrorEventHandler([In] [MarshalAs(UnmanagedType.Error)] int Error);
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_GIVBehavior_Events_OnFinishedEventHandler();
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_GIVBehavior_Events_OnStateAllowedChangedEventHandler([In] enVacuumBakeOut_GIVBehavior State);
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_GIVBehavior_Events_OnStateDisallowedChangedEventHandler([In] enVacuumBakeOut_GIVBehavior State);
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_GIVBehavior_Events_OnTargetValueChangedEventHandler([In] enVacuumBakeOut_GIVBehavior State);
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_GIVBehavior_Events_OnValueChangedEventHandler([In] enVacuumBakeOut_GIVBehavior State);
    [ComVisible(false)]
    public delegate void IVacuumBakeOut_GIVBehavior_Events__OnSynchronizedChangedEventHandler([In] int Value);

    /// <summary>
    /// Its element type is enVacuumBakeOut_GIVBehavior, the same enum that
    /// IVacuumBakeOut.SetTargetValue accepts. Membership checks here apply to that setter.
    /// </summary>
    [ComImport]
    [Guid("ED64B291-1253-43FE-AAA9-3F41FF959EBF")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IVacuumBakeOuts : IEnumerable
    {
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(0)]
        enVacuumBakeOut_GIVBehavior this[[In] int Index] { [DispId(0)] get; }

        [DispId(2)]
        int Count { [DispId(2)] get; }

        [DispId(3)]
        enVacuumBakeOut_GIVBehavior get_StateByName([In] [MarshalAs(UnmanagedType.BStr)] string Name);

        [DispId(4)]
        bool get_IsStateMember([In] enVacuumBakeOut_GIVBehavior State);

        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In] enVacuumBakeOut_GIVBehavior State);
    }

    /// <summary>
    /// Setter-only dual interface for the clean-connect flush mode. It follows the same
    /// single-member vtable layout as the other setters.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("8271DC0B-F55E-40F4-8D6E-CBCDDB4CCBB2")]
    public interface IVacuumCleanConnectFlushMode
    {
        /// <summary>
        /// As in the other setters, CallType may be omitted, in which case the enum's zero value is
        /// sent.
        /// </summary>
        [DispId(1)]
        void SetTargetValue([In] enVacuumCleanConnectFlushMode State, [In] enCallType CallType = default(enCallType));
    }
}
