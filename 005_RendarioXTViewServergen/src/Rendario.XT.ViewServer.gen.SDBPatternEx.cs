/*
 * Declares managed views of COM interfaces for pattern shapes and their event sources, so .NET
 * code can call shape objects that live outside the runtime and receive their notifications. Each
 * shape kind, rectangle and regular cross-section, has an IDispatch-only events interface plus
 * three delegates whose signatures mirror its three event methods, so a handler can be written for
 * each event. Both shape interfaces extend IPatternRectangleBaseEx and expose their settings as
 * read-only parameter objects. The selective-milling interface stands apart as an IUnknown-based
 * vtable interface. The GUIDs bind each declaration to its COM counterpart, so changing one breaks
 * the binding.
 */
namespace Rendario.XT.ViewServer.gen
{
  using System.Runtime.InteropServices;
  
  using Rendario.XT.Imaging.gen;
  
  using Rendario.XT.Instrument.gen;
  
  
  /// <summary>
  /// Source Interface IPatternRectangleExEvents
  /// </summary>
  [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch), System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable),
  System.Runtime.InteropServices.GuidAttribute("DAD81B46-90BB-4CA7-AF62-B1063E42B158")]
  public interface IPatternRectangleExEvents
  {
    /// <summary>
    /// Because the interface is IDispatch-only, the source reaches this method through Invoke with
    /// DISPID 1, not by slot. The int is marshalled as an HRESULT, so the handler gets the raw
    /// error code.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
    void OnError([System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)] int Error);
    
    /// <summary>
    /// The application arrives as an IDispatch pointer and surfaces as a late-bound object, so
    /// using it needs a cast or dynamic dispatch.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
    void OnApplicationChanged([System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pApplication);
    
    /// <summary>
    /// DISPID 3 is what selects this method, so the DispId, not the declaration order, must stay
    /// matched to the source's numbering.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
    void OnStateChanged([System.Runtime.InteropServices.InAttribute] Rendario.XT.Instrument.gen.enPatternState State);
  }
  
  /// <summary>
  /// Handler type for OnApplicationChanged, with the same parameter and marshalling so a handler
  /// can be attached to that event. ComVisible(false) keeps the delegate out of what COM sees.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public delegate void IPatternRectangleExEvents_OnApplicationChangedEventHandler([System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pApplication);
  
  /// <summary>
  /// Mirrors OnError, so the handler receives the same raw HRESULT value.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public delegate void IPatternRectangleExEvents_OnErrorEventHandler([System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)] int Error);
  
  /// <summary>
  /// Mirrors OnStateChanged and carries the new enPatternState value.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public delegate void IPatternRectangleExEvents_OnStateChangedEventHandler([System.Runtime.InteropServices.InAttribute] Rendario.XT.Instrument.gen.enPatternState State);
  
  
  /// <summary>
  /// Интерфейс для описания зоны "прямоугольник"
  /// </summary>
  [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.GuidAttribute("F99D4C31-9AC9-4E82-B89B-22A2DDCB7301")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
  public interface IPatternRectangleEx : IPatternRectangleBaseEx
  {
    /// <summary>
    /// The interface is dual, so early-bound calls use vtable slots in declaration order and
    /// late-bound calls use DISPID 18. Reordering members shifts the slots. The copy comes back as
    /// an IPatternShape interface pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(18)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Rendario.XT.Instrument.gen.IPatternShape Clone();
      /// <summary>
      /// Getter only, so the fill style is reached solely through the returned parameter object.
      /// </summary>
      Rendario.XT.Instrument.gen.ParameterFillStyle FillStyle { get; }
  }
  
  /// <summary>
  /// Source Interface IPatternRegularCrossSectionExEvents
  /// </summary>
  [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch), System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable),
  System.Runtime.InteropServices.GuidAttribute("12BA149C-9A0F-415B-B198-1A3AC40A8301")]
  public interface IPatternRegularCrossSectionExEvents
  {
    /// <summary>
    /// Same layout as the rectangle's event interface, also dispatched by DISPID 1 through
    /// IDispatch. The error is the raw HRESULT.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
    void OnError([System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)] int Error);
    
    /// <summary>
    /// Late-bound application object, delivered through IDispatch under DISPID 2.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
    void OnApplicationChanged([System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pApplication);
    
    /// <summary>
    /// DISPID 3 selects this method, so keep it aligned with the source.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
    void OnStateChanged([System.Runtime.InteropServices.InAttribute] Rendario.XT.Instrument.gen.enPatternState State);
  }
  
  /// <summary>
  /// Handler type matching OnApplicationChanged of the cross-section event interface.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public delegate void IPatternRegularCrossSectionExEvents_OnApplicationChangedEventHandler([System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pApplication);
  
  /// <summary>
  /// Handler type matching OnError, and it receives the raw HRESULT.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public delegate void IPatternRegularCrossSectionExEvents_OnErrorEventHandler([System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)] int Error);
  
  /// <summary>
  /// Handler type matching OnStateChanged, and it receives the new enPatternState.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public delegate void IPatternRegularCrossSectionExEvents_OnStateChangedEventHandler([System.Runtime.InteropServices.InAttribute] Rendario.XT.Instrument.gen.enPatternState State);
  
  
  /// <summary>
  /// Interface IPatternRegularCrossSectionEx
  /// </summary>
  [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.GuidAttribute("98E5672D-27D2-41AB-A937-47DDB4078EFF")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
  public interface IPatternRegularCrossSectionEx : IPatternRectangleBaseEx
  {
    /// <summary>
    /// Uses the same DISPID 18 as the rectangle's Clone, and it also returns the copy as an
    /// IPatternShape.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispIdAttribute(18)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Rendario.XT.Instrument.gen.IPatternShape Clone();
      /// <summary>
      /// The count comes back wrapped in an integer parameter object and has no setter.
      /// </summary>
      Rendario.XT.Common.gen.ParameterInteger MultiScanPassCount { get; }
      /// <summary>
      /// The scan method comes back as its own parameter type, so its choice is read through that
      /// object.
      /// </summary>
      Rendario.XT.Instrument.gen.ParameterRCSScanMethod ScanMethod { get; }
      /// <summary>
      /// A float parameter object, read-only at this level like the other settings.
      /// </summary>
      Rendario.XT.Common.gen.ParameterFloat ScanRatio { get; }
  }
  
  /// <summary>
  /// Interface IPatternSelectiveMillingEx
  /// </summary>
  [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible),
  System.Runtime.InteropServices.GuidAttribute("47D50DFE-6F2F-446E-9EFE-438B96C46166")]
  public interface IPatternSelectiveMillingEx
  {
    // Properties
    [System.Runtime.InteropServices.DispId(1)]
    Rendario.XT.Common.gen.ParameterBoolean IsSelectiveMillingEnabled { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
    /// <summary>
    /// The interface is IUnknown-based, so calls go through vtable slots in declaration order. The
    /// DispIds do not select these getters, and reordering the properties would call the wrong
    /// slot.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    Rendario.XT.Common.gen.ParameterFloat TimeIntervalBeforeAdjust { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
    /// <summary>
    /// Each getter returns a parameter object marshalled as an interface pointer, and none has a
    /// setter.
    /// </summary>
    [System.Runtime.InteropServices.DispId(3)]
    Rendario.XT.Common.gen.ParameterFloat ContrastThresholdMinimum { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
    /// <summary>
    /// Read through its own float parameter object, separate from the minimum.
    /// </summary>
    [System.Runtime.InteropServices.DispId(4)]
    Rendario.XT.Common.gen.ParameterFloat ContrastThresholdMaximum { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
  }
  
}
