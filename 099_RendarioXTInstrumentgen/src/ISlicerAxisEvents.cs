/*
 * Declares the dispatch-only event interface a slicer axis raises when its state, position or
 * controllability changes. Each event method has a ComVisible(false) delegate with the same
 * parameters, so .NET handlers can subscribe without being exposed back to COM. Calls arrive
 * through IDispatch by DispId, so the ids must match the event source; declaration order does not
 * matter.
 */
namespace Rendario.XT.Instrument.gen
{
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISlicerAxisEvents_ControllabilityChangedEventHandler(bool controllability);

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISlicerAxisEvents_PositionChangedEventHandler(double Position);

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISlicerAxisEvents_StateChangedEventHandler(SlicerAxisState __MIDL__ISlicerAxisEvents0000);

  [System.Runtime.InteropServices.GuidAttribute("F549D512-56C6-4181-B3CA-9A1724D4FC62")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
  [System.Runtime.InteropServices.ComImport()]
  [System.Reflection.DefaultMemberAttribute("StateChanged")]
  public interface ISlicerAxisEvents
  {
    
    /// <summary>
    /// DispId 0 is the dispatch default member, which is why DefaultMemberAttribute names
    /// StateChanged.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(0)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void StateChanged(SlicerAxisState __MIDL__ISlicerAxisEvents0000);
    
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void PositionChanged(double Position);
    
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ControllabilityChanged(bool controllability);
  }
}
