/*
 * Declares the dispatch event interface for specimen shape state control, plus a ComVisible(false)
 * delegate for each event with the same parameters as its sink method, so managed code can attach
 * handlers without being exposed to COM. The events report current and target shape changes,
 * completion, controllability and abortability, shapes becoming allowed or disallowed, errors and
 * a synchronization value. They match the slicer state control events member for member, with
 * enSpecimenShapeType in place of enSlicerControllerState. The DispIds, 1 through 9 with none
 * repeated, decide routing, so they must match the source; declaration order does not.
 */
namespace Rendario.XT.Instrument.gen
{
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISpecimenShapeStateControlEvents_OnAbortableChangedEventHandler([System.Runtime.InteropServices.InAttribute()] bool Value);

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISpecimenShapeStateControlEvents_OnControllableChangedEventHandler([System.Runtime.InteropServices.InAttribute()] bool Value);

  /// <summary>
  /// UnmanagedType.Error makes this int an HRESULT in the COM signature. A failure code has its top
  /// bit set and so shows up here as a negative number.
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISpecimenShapeStateControlEvents_OnErrorEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Error)] int Error);

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISpecimenShapeStateControlEvents_OnFinishedEventHandler();

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISpecimenShapeStateControlEvents_OnStateAllowedChangedEventHandler([System.Runtime.InteropServices.InAttribute()] enSpecimenShapeType State);

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISpecimenShapeStateControlEvents_OnStateDisallowedChangedEventHandler([System.Runtime.InteropServices.InAttribute()] enSpecimenShapeType State);

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISpecimenShapeStateControlEvents_OnTargetValueChangedEventHandler([System.Runtime.InteropServices.InAttribute()] enSpecimenShapeType State);

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISpecimenShapeStateControlEvents_OnValueChangedEventHandler([System.Runtime.InteropServices.InAttribute()] enSpecimenShapeType State);

  /// <summary>
  /// Unlike the bool controllable and abortable events, the synchronization event carries an int.
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISpecimenShapeStateControlEvents__OnSynchronizedChangedEventHandler([System.Runtime.InteropServices.InAttribute()] int Value);

  /// <summary>
  /// IDispatch-only, so the event source invokes these methods through Invoke by DispId rather than
  /// through vtable slots.
  /// </summary>
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
  [System.Runtime.InteropServices.GuidAttribute("2441C04D-0738-47CF-801E-FA7F9700181C")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
  [System.Runtime.InteropServices.ComImport()]
  public interface ISpecimenShapeStateControlEvents
  {
    
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnValueChanged([System.Runtime.InteropServices.InAttribute()] enSpecimenShapeType State);
    
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnTargetValueChanged([System.Runtime.InteropServices.InAttribute()] enSpecimenShapeType State);
    
    [System.Runtime.InteropServices.DispIdAttribute(9)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnFinished();
    
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnControllableChanged([System.Runtime.InteropServices.InAttribute()] bool Value);
    
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnAbortableChanged([System.Runtime.InteropServices.InAttribute()] bool Value);
    
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnStateAllowedChanged([System.Runtime.InteropServices.InAttribute()] enSpecimenShapeType State);
    
    [System.Runtime.InteropServices.DispIdAttribute(7)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnStateDisallowedChanged([System.Runtime.InteropServices.InAttribute()] enSpecimenShapeType State);
    
    [System.Runtime.InteropServices.DispIdAttribute(8)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnError([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Error)] int Error);
    
    /// <summary>
    /// Declared last with the lowest DispId, 1, since dispatch routing ignores declaration order.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void _OnSynchronizedChanged([System.Runtime.InteropServices.InAttribute()] int Value);
  }
}
