/*
 * Wraps a COM object whose states are enHumidityPreferenceState values. A dual collection
 * interface enumerates the allowed states, returns one by index, and maps states to names and
 * back. A control interface asks for a new target state, and an IDispatch events interface reports
 * value, target, permission, error, synchronization and completion changes. The delegates give
 * each of those event methods a matching managed signature. All members are runtime-implemented
 * calls into the COM object.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen {
  /// <summary>
  /// TypeLibType 4160 marks a dual interface (FDispatchable with FDual), so member order defines
  /// vtable slots and DispIds serve late-bound callers; both must stay fixed.
  /// </summary>
  [ComImport]
  [Guid("CF5E40FA-B444-4F33-A0B9-7A729C86992C")]
  [TypeLibType((short)4160)]
  public interface ITemperatureStageHumidityControlState : IEnumerable {
    /// <summary>
    /// DispId -4 identifies the COM enumerator, and EnumeratorToEnumVariantMarshaler wraps it so
    /// managed code gets an IEnumerator.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof (EnumeratorToEnumVariantMarshaler))]
    [MethodImpl(MethodImplOptions.InternalCall)]
    IEnumerator GetEnumerator();

    /// <summary>
    /// DispId 0 is the default value member, so late-bound callers can index the object directly.
    /// </summary>
    [DispId(0)]
    enHumidityPreferenceState this[[In, MarshalAs(UnmanagedType.I4)] int Index] {
      [DispId(0)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    [DispId(2)]
    int Count {
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// Marked SpecialName because it is a COM property taking an argument, which C# can only
    /// express as a get_ method; the name is sent as a BSTR.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    enHumidityPreferenceState get_StateByName([In, MarshalAs(UnmanagedType.BStr)] string Name);

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    bool get_IsStateMember([In] enHumidityPreferenceState State);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_NameByState([In] enHumidityPreferenceState State);
  }

  [Guid("B4ACB22A-08D7-4D07-AC07-5C37527C5B36")]
  [TypeLibType((short)4160)]
  [ComImport]
  public interface ITemperatureStageHumidityStateControl {
    /// <summary>
    /// With the Optional and DefaultParameterValue attributes, leaving out CallType sends
    /// enCallType_Absolute.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void SetTargetValue([In] enHumidityPreferenceState State, [Optional, DefaultParameterValue(enCallType.enCallType_Absolute), In] enCallType CallType);
  }

  /// <summary>
  /// Handler signatures matching the events interface methods of the same names; the two with int
  /// and bool parameters follow the differing argument types of those methods.
  /// </summary>
  [ComVisible(false)]
  public delegate void ITemperatureStageHumidityStateControlEvents_OnStateDisallowedChangedEventHandler([In] enHumidityPreferenceState State);

  [ComVisible(false)]
  public delegate void ITemperatureStageHumidityStateControlEvents_OnValueChangedEventHandler([In] enHumidityPreferenceState State);

  [ComVisible(false)]
  public delegate void ITemperatureStageHumidityStateControlEvents__OnSynchronizedChangedEventHandler([In] int Value);

  [ComVisible(false)]
  public delegate void ITemperatureStageHumidityStateControlEvents_OnAbortableChangedEventHandler([In] bool Value);

  [ComVisible(false)]
  public delegate void ITemperatureStageHumidityStateControlEvents_OnStateAllowedChangedEventHandler([In] enHumidityPreferenceState State);

  [ComVisible(false)]
  public delegate void ITemperatureStageHumidityStateControlEvents_OnControllableChangedEventHandler([In] bool Value);

  [ComVisible(false)]
  public delegate void ITemperatureStageHumidityStateControlEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Error)] int Error);

  [ComVisible(false)]
  public delegate void ITemperatureStageHumidityStateControlEvents_OnTargetValueChangedEventHandler([In] enHumidityPreferenceState State);

  [ComVisible(false)]
  public delegate void ITemperatureStageHumidityStateControlEvents_OnFinishedEventHandler();

  /// <summary>
  /// Dispatch-only event interface (InterfaceType 2): the COM source calls sinks through IDispatch
  /// by DispId, so the member order here is free, while each DispId must match what the object
  /// raises.
  /// </summary>
  [ComImport]
  [TypeLibType((short)4096)]
  [InterfaceType((short)2)]
  [Guid("7A9BF497-E4C5-4267-9242-A052DC7217CB")]
  public interface ITemperatureStageHumidityStateControlEvents {
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnValueChanged([In] enHumidityPreferenceState State);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    void OnTargetValueChanged([In] enHumidityPreferenceState State);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    void OnFinished();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void OnControllableChanged([In] bool Value);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnAbortableChanged([In] bool Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    void OnStateAllowedChanged([In] enHumidityPreferenceState State);

    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnStateDisallowedChanged([In] enHumidityPreferenceState State);

    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);

    /// <summary>
    /// Unlike the bool-valued notifications, this one passes its value as an int.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void _OnSynchronizedChanged([In] int Value);
  }
}
