/*
 * Declares a COM interface for moving one axis, picked by a CoordinateMask, either by continuous
 * relative-speed jogging or by a single step, each under a strategy object the caller supplies.
 * The interface is IUnknown-based, not IDispatch, so calls bind by vtable slot. The three methods
 * must therefore keep the native order.
 */
namespace Rendario.XT.Instrument.gen
{

  [System.Runtime.InteropServices.GuidAttribute("26D7F8E6-9DFA-4525-A76D-D1836DE77655")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
  [System.Runtime.InteropServices.ComImport()]
  public interface ISingleAxisTracking
  {
    
    /// <summary>
    /// The strategy is passed as a raw COM interface pointer, so the argument must be an object
    /// that implements IJoggingStrategy through COM.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void StartRelativeJogging([System.Runtime.InteropServices.InAttribute()] CoordinateMask Axis, double relativeSpeed, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IJoggingStrategy strategy);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void DoStep([System.Runtime.InteropServices.InAttribute()] CoordinateMask Axis, double stepSize, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IMoveStrategy strategy);
    
    /// <summary>
    /// Takes no axis argument, unlike the two methods above it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void StopJogging();
  }
}
