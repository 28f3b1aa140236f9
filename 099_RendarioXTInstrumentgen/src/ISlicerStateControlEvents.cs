/*
 * Declares the dispatch event interface for slicer state control, plus a ComVisible(false)
 * delegate for each event with the same parameters as its sink method, so managed handlers can
 * attach without becoming visible to COM. The events cover changes of current and target state,
 * completion, controllability, abortability, states becoming allowed or disallowed, errors and a
 * synchronization value. Routing is by DispId, so the ids must match the event source. They run
 * from 1 to 9 with none repeated, though the methods are not declared in id order.
 */
namespace Rendario.XT.Instrument.gen
{
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISlicerStateControlEvents_OnAbortableChangedEventHandler([System.Runtime.InteropServices.InAttribute()] bool Value);

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISlicerStateControlEvents_OnControllableChangedEventHandler([System.Runtime.InteropServices.InAttribute()] bool Value);

  /// <summary>
  /// MarshalAs(UnmanagedType.Error) types this int as an HRESULT in the COM signature. The handler
  /// receives the raw 32-bit code, which is negative whenever the failure bit is set.
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISlicerStateControlEvents_OnErrorEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Error)] int Error);

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISlicerStateControlEvents_OnFinishedEventHandler();

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISlicerStateControlEvents_OnStateAllowedChangedEventHandler([System.Runtime.InteropServices.InAttribute()] enSlicerControllerState State);

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISlicerStateControlEvents_OnStateDisallowedChangedEventHandler([System.Runtime.InteropServices.InAttribute()] enSlicerControllerState State);

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISlicerStateControlEvents_OnTargetValueChangedEventHandler([System.Runtime.InteropServices.InAttribute()] enSlicerControllerState State);

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISlicerStateControlEvents_OnValueChangedEventHandler([System.Runtime.InteropServices.InAttribute()] enSlicerControllerState State);

  /// <summary>
  /// The double underscore comes from joining the interface name to a method name that itself
  /// begins with an underscore.
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISlicerStateControlEvents__OnSynchronizedChangedEventHandler([System.Runtime.InteropServices.InAttribute()] int Value);

  /// <summary>
  /// IDispatch-only, so the event source reaches these methods through Invoke by DispId rather than
  /// through vtable positions.
  /// </summary>
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
  [System.Runtime.InteropServices.GuidAttribute("B32B74D4-6C16-4ADC-B7B0-ADCD02439D7A")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
  [System.Runtime.InteropServices.ComImport()]
  public interface ISlicerStateControlEvents
  {
    
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnValueChanged([System.Runtime.InteropServices.InAttribute()] enSlicerControllerState State);
    
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnTargetValueChanged([System.Runtime.InteropServices.InAttribute()] enSlicerControllerState State);
    
    [System.Runtime.InteropServices.DispIdAttribute(9)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnFinished();
    
    /// <summary>
    /// Value is a plain bool here, while the specimen exchange events report controllability as an
    /// int.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnControllableChanged([System.Runtime.InteropServices.InAttribute()] bool Value);
    
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnAbortableChanged([System.Runtime.InteropServices.InAttribute()] bool Value);
    
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnStateAllowedChanged([System.Runtime.InteropServices.InAttribute()] enSlicerControllerState State);
    
    [System.Runtime.InteropServices.DispIdAttribute(7)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnStateDisallowedChanged([System.Runtime.InteropServices.InAttribute()] enSlicerControllerState State);
    
    [System.Runtime.InteropServices.DispIdAttribute(8)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnError([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Error)] int Error);
    
    /// <summary>
    /// Declared last, yet it has the lowest DispId, 1; for a dispatch interface only the id
    /// matters.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void _OnSynchronizedChanged([System.Runtime.InteropServices.InAttribute()] int Value);
  }
}
