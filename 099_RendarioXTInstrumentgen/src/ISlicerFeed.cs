/*
 * Declares the COM interface for a slicer feed axis: homing, stopping, absolute moves and
 * constant-velocity jogging. It also answers queries for its position and velocity ranges and
 * exposes read-only Position and State. The type library marks it FDual, but it is imported as
 * IUnknown-based, so .NET calls go through vtable slots in declaration order and the DispIds play
 * no part in binding here.
 */
namespace Rendario.XT.Instrument.gen
{

  [System.Runtime.InteropServices.GuidAttribute("A795FA6C-11F1-475D-9549-33B521522487")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
  [System.Runtime.InteropServices.ComImport()]
  public interface ISlicerFeed
  {
    
    [System.Runtime.InteropServices.DispIdAttribute(1610678273)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Home();
    
    [System.Runtime.InteropServices.DispIdAttribute(1610678274)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Stop();
    
    /// <summary>
    /// Both bounds come back as out parameters from one call, so the whole position range is read
    /// in a single round trip.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1610678275)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void PositionLimits([System.Runtime.InteropServices.OutAttribute()] out double minPosition, [System.Runtime.InteropServices.OutAttribute()] out double maxPosition);
    
    [System.Runtime.InteropServices.DispIdAttribute(1610678277)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void VelocityLimits([System.Runtime.InteropServices.OutAttribute()] out double minVelocity, [System.Runtime.InteropServices.OutAttribute()] out double maxVelocity);
    
    [System.Runtime.InteropServices.DispIdAttribute(1610678278)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void StartJogging([System.Runtime.InteropServices.InAttribute()] double joggingVelocity);
    
    [System.Runtime.InteropServices.DispIdAttribute(1610678279)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Move([System.Runtime.InteropServices.InAttribute()] double Position);
      /// <summary>
      /// The getters of these two properties take the vtable slots after Move, Position before
      /// State, so moving either would shift every later slot.
      /// </summary>
      double Position { get; }

      SlicerAxisState State { get; }
  }
}
