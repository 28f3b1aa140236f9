/*
 * Declares the dual COM interface through which a caller asks the slicer controller to go to a
 * target enSlicerControllerState.
 */
namespace Rendario.XT.Instrument.gen
{

  [System.Runtime.InteropServices.GuidAttribute("26EFAF65-F887-4D9E-A588-3B91CCFE0FD0")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
  [System.Runtime.InteropServices.ComImport()]
  public interface ISlicerStateControl
  {
    
    /// <summary>
    /// If CallType is omitted, C# fills in default(enCallType), the enum's zero value, at the call
    /// site.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SetTargetValue([System.Runtime.InteropServices.InAttribute()] enSlicerControllerState State, [System.Runtime.InteropServices.InAttribute()] Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
  }
}
