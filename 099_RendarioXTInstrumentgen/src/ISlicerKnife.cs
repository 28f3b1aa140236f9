/*
 * Declares the COM interface for the slicer knife axis. It mirrors the feed axis, except that Move
 * also takes an ISlicerKnifeMoveStrategy that chooses how the knife travels. DefaultStrategy
 * supplies a ready strategy object, and AvailableMoveVelocities lists the velocity entries on
 * offer. As an IUnknown-based import, members bind by vtable slot in declaration order, so the
 * property getters after Move must keep their place.
 */
namespace Rendario.XT.Instrument.gen
{

  [System.Runtime.InteropServices.GuidAttribute("7889D402-50C8-4A52-B114-3E57F638EA56")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
  [System.Runtime.InteropServices.ComImport()]
  public interface ISlicerKnife
  {
    
    [System.Runtime.InteropServices.DispIdAttribute(1610678273)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Home();
    
    [System.Runtime.InteropServices.DispIdAttribute(1610678274)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Stop();
    
    [System.Runtime.InteropServices.DispIdAttribute(1610678275)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void PositionLimits([System.Runtime.InteropServices.OutAttribute()] out double minPosition, [System.Runtime.InteropServices.OutAttribute()] out double maxPosition);
    
    [System.Runtime.InteropServices.DispIdAttribute(1610678277)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void VelocityLimits([System.Runtime.InteropServices.OutAttribute()] out double minVelocity, [System.Runtime.InteropServices.OutAttribute()] out double maxVelocity);
    
    [System.Runtime.InteropServices.DispIdAttribute(1610678278)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void StartJogging([System.Runtime.InteropServices.InAttribute()] double joggingVelocity);
    
    /// <summary>
    /// The strategy crosses as a COM interface pointer, and DefaultStrategy returns an object of
    /// the same interface type that can be passed straight back here.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1610678279)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Move([System.Runtime.InteropServices.InAttribute()] double Position, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ISlicerKnifeMoveStrategy strategy);
      double Position { get; }

      SlicerAxisState State { get; }

      ISlicerKnifeMoveStrategy DefaultStrategy { get; }

      /// <summary>
      /// An array return on a COM interface marshals as a SAFEARRAY by default and is converted to
      /// a managed SlicerKnifeMoveVelocity array.
      /// </summary>
      SlicerKnifeMoveVelocity[] AvailableMoveVelocities { get; }
  }
}
