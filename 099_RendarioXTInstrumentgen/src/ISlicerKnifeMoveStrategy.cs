/*
 * Describes the strategy object that ISlicerKnife.Move takes, holding a velocity type and a custom
 * velocity id that can both be read and written. It is an IUnknown-based OLE Automation interface,
 * so each accessor has its own vtable slot in the declared order: VelocityType get, VelocityType
 * set, CustomVelocityId get, CustomVelocityId set.
 */
namespace Rendario.XT.Instrument.gen
{

  [System.Runtime.InteropServices.GuidAttribute("01AF6A80-6903-4EEB-9261-A6BE4EBBC977")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
  [System.Runtime.InteropServices.ComImport()]
  public interface ISlicerKnifeMoveStrategy
  {
    
    [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
    SlicerKnifeMoveVelocityType VelocityType
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Settable on its own; nothing in this interface checks it against VelocityType.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1610678274)]
    int CustomVelocityId
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.InAttribute()]
      set;
    }
  }
}
