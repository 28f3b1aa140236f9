/*
 * Wraps a COM object that exposes heat-shield states typed as enTemperatureStageHeatShieldCode.
 * One interface enumerates and indexes the state set and converts between states and names, and
 * another requests a target state. An IDispatch event interface carries value, target, permission,
 * error and completion notifications to a sink, and the delegates mirror those event methods one
 * to one. No member has a managed body; every call goes through the COM wrapper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen {
  /// <summary>
  /// Dual interface: TypeLibType 4160 is FDispatchable plus FDual, so callers may bind by vtable or
  /// by DispId, and both the member order and the DispIds must stay as they are.
  /// </summary>
  [ComImport]
  [Guid("00E6DE1C-CB95-49C7-BE5B-4F90E301527C")]
  [TypeLibType((short)4160)]
  public interface ITemperatureStageHeatShieldCode : System.Collections.IEnumerable {
    /// <summary>
    /// DispId -4 is the standard new-enum id; the custom marshaler turns the returned IEnumVARIANT
    /// into an IEnumerator so foreach works over the states.
    /// </summary>
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof (EnumeratorToEnumVariantMarshaler))]
    System.Collections.IEnumerator GetEnumerator();

    /// <summary>
    /// DispId 0 makes this the default member; the index is marshaled as a 4-byte integer.
    /// </summary>
    [DispId(0)]
    enTemperatureStageHeatShieldCode this[[In, MarshalAs(UnmanagedType.I4)] int Index] {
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
    /// COM parameterized properties cannot be written as C# properties, so SpecialName get_ methods
    /// stand in for them; the name travels as a BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(3)]
    enTemperatureStageHeatShieldCode get_StateByName([In, MarshalAs(UnmanagedType.BStr)] string Name);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(4)]
    bool get_IsStateMember([In] enTemperatureStageHeatShieldCode State);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_NameByState([In] enTemperatureStageHeatShieldCode State);
  }

  /// <summary>
  /// Each delegate has the signature of the same-named method in the events interface below.
  /// </summary>
  [ComVisible(false)]
  public delegate void ITemperatureStageHeatShieldCodeControlEvents_OnAbortableChangedEventHandler([In] bool Value);

  [ComVisible(false)]
  public delegate void ITemperatureStageHeatShieldCodeControlEvents_OnControllableChangedEventHandler([In] bool Value);

  [ComVisible(false)]
  public delegate void ITemperatureStageHeatShieldCodeControlEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Error)] int Error);

  [ComVisible(false)]
  public delegate void ITemperatureStageHeatShieldCodeControlEvents_OnFinishedEventHandler();

  [ComVisible(false)]
  public delegate void ITemperatureStageHeatShieldCodeControlEvents_OnStateAllowedChangedEventHandler([In] enTemperatureStageHeatShieldCode State);

  [ComVisible(false)]
  public delegate void ITemperatureStageHeatShieldCodeControlEvents_OnStateDisallowedChangedEventHandler([In] enTemperatureStageHeatShieldCode State);

  [ComVisible(false)]
  public delegate void ITemperatureStageHeatShieldCodeControlEvents_OnTargetValueChangedEventHandler([In] enTemperatureStageHeatShieldCode State);

  [ComVisible(false)]
  public delegate void ITemperatureStageHeatShieldCodeControlEvents_OnValueChangedEventHandler([In] enTemperatureStageHeatShieldCode State);

  [ComVisible(false)]
  public delegate void ITemperatureStageHeatShieldCodeControlEvents__OnSynchronizedChangedEventHandler([In] int Value);

  /// <summary>
  /// Source interface reached only through IDispatch (InterfaceType 2), so each event is delivered
  /// by its DispId; declaration order need not follow DispId order, but changing a DispId breaks
  /// that event.
  /// </summary>
  [ComImport]
  [Guid("243E174A-DB7B-4131-8E7E-8DD189FAED4B")]
  [TypeLibType((short)4096)]
  [InterfaceType((short)2)]
  public interface ITemperatureStageHeatShieldCodeControlEvents {
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnValueChanged([In] enTemperatureStageHeatShieldCode State);

    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnTargetValueChanged([In] enTemperatureStageHeatShieldCode State);

    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnFinished();

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnControllableChanged([In] bool Value);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnAbortableChanged([In] bool Value);

    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnStateAllowedChanged([In] enTemperatureStageHeatShieldCode State);

    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnStateDisallowedChanged([In] enTemperatureStageHeatShieldCode State);

    /// <summary>
    /// MarshalAs Error carries the argument as an HRESULT held in an int.
    /// </summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);

    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void _OnSynchronizedChanged([In] int Value);
  }

  [ComImport]
  [TypeLibType((short)4160)]
  [Guid("7D4FADE0-331D-4015-AB0C-ADCFC64894F1")]
  public interface ITemperatureStageHeatShieldCodeControl {
    /// <summary>
    /// CallType may be omitted by C# callers and then defaults to enCallType_Absolute.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetTargetValue([In] enTemperatureStageHeatShieldCode State, [Optional, DefaultParameterValue(enCallType.enCallType_Absolute), In] enCallType CallType);
  }
}
