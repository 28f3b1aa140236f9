/*
 * Wraps a COM object holding temperature-stage preference states typed as
 * enTemperatureStagePreferencesState. A dual collection interface yields these states by
 * enumeration or index and converts between a state and its name. A control interface requests a
 * target state, and an IDispatch event interface notifies sinks of value, target, allowed or
 * disallowed state, controllable, abortable, error, synchronization and finished changes. The
 * delegates declared after it mirror each event signature, so handlers can be typed against them.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen {
  /// <summary>
  /// FDispatchable plus FDual (4160): early-bound calls use the vtable in declaration order and
  /// late-bound calls use the DispIds, so neither may be reordered or renumbered.
  /// </summary>
  [ComImport]
  [TypeLibType((short)4160)]
  [Guid("E5332331-FA19-4479-A7AB-77EAD17161DD")]
  public interface ITemperatureStagePreferenceState : IEnumerable {
    /// <summary>
    /// Standard new-enum DispId -4; the marshaler adapts the native IEnumVARIANT to IEnumerator, so
    /// foreach works over the collection.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof (EnumeratorToEnumVariantMarshaler))]
    [MethodImpl(MethodImplOptions.InternalCall)]
    IEnumerator GetEnumerator();

    /// <summary>
    /// Default member (DispId 0) taking a 4-byte integer index and returning one preference state.
    /// </summary>
    [DispId(0)]
    enTemperatureStagePreferencesState this[[In, MarshalAs(UnmanagedType.I4)] int Index] {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(0)]
      get;
    }

    [DispId(2)]
    int Count {
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// A COM property with a parameter cannot be a C# property, so it appears as a SpecialName get_
    /// method; the state name crosses as a BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(3)]
    enTemperatureStagePreferencesState get_StateByName([In, MarshalAs(UnmanagedType.BStr)] string Name);

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    bool get_IsStateMember([In] enTemperatureStagePreferencesState State);

    /// <summary>
    /// The returned BSTR is converted to a managed string by the marshaler.
    /// </summary>
    [DispId(5)]
    [SpecialName]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string get_NameByState([In] enTemperatureStagePreferencesState State);
  }

  [TypeLibType((short)4160)]
  [Guid("9359063B-C91E-48CC-A01A-283C4D912FB5")]
  [ComImport]
  public interface ITemperatureStagePreferenceStateControl {
    /// <summary>
    /// Omitting CallType passes enCallType_Absolute, through the Optional and DefaultParameterValue
    /// attributes.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetTargetValue([In] enTemperatureStagePreferencesState State, [Optional, DefaultParameterValue(enCallType.enCallType_Absolute), In] enCallType CallType);
  }

  /// <summary>
  /// Outgoing events are delivered through IDispatch (InterfaceType 2) and matched by DispId, so
  /// the out-of-order declarations are harmless, but a renumbered DispId stops that event from
  /// arriving.
  /// </summary>
  [ComImport]
  [InterfaceType((short)2)]
  [Guid("B9B8F6F9-D22C-4F3D-AB58-A7A41D8CE7C8")]
  [TypeLibType((short)4096)]
  public interface ITemperatureStagePreferenceStateControlEvents {
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnValueChanged([In] enTemperatureStagePreferencesState State);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    void OnTargetValueChanged([In] enTemperatureStagePreferencesState State);

    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnFinished();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void OnControllableChanged([In] bool Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void OnAbortableChanged([In] bool Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    void OnStateAllowedChanged([In] enTemperatureStagePreferencesState State);

    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnStateDisallowedChanged([In] enTemperatureStagePreferencesState State);

    /// <summary>
    /// The error is marshaled as an HRESULT value held in an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);

    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void _OnSynchronizedChanged([In] int Value);
  }

  /// <summary>
  /// Each delegate copies the parameters of the event method whose name follows the interface
  /// prefix.
  /// </summary>
  [ComVisible(false)]
  public delegate void ITemperatureStagePreferenceStateControlEvents_OnAbortableChangedEventHandler([In] bool Value);

  [ComVisible(false)]
  public delegate void ITemperatureStagePreferenceStateControlEvents_OnControllableChangedEventHandler([In] bool Value);

  [ComVisible(false)]
  public delegate void ITemperatureStagePreferenceStateControlEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Error)] int Error);

  [ComVisible(false)]
  public delegate void ITemperatureStagePreferenceStateControlEvents_OnFinishedEventHandler();

  [ComVisible(false)]
  public delegate void ITemperatureStagePreferenceStateControlEvents_OnStateAllowedChangedEventHandler([In] enTemperatureStagePreferencesState State);

  [ComVisible(false)]
  public delegate void ITemperatureStagePreferenceStateControlEvents_OnStateDisallowedChangedEventHandler([In] enTemperatureStagePreferencesState State);

  [ComVisible(false)]
  public delegate void ITemperatureStagePreferenceStateControlEvents_OnTargetValueChangedEventHandler([In] enTemperatureStagePreferencesState State);

  [ComVisible(false)]
  public delegate void ITemperatureStagePreferenceStateControlEvents_OnValueChangedEventHandler([In] enTemperatureStagePreferencesState State);

  [ComVisible(false)]
  public delegate void ITemperatureStagePreferenceStateControlEvents__OnSynchronizedChangedEventHandler([In] int Value);
}
