/*
 * Declares the dual COM interface for requesting a target enSpecimenShapeType and reading the
 * current one through Value.
 */
namespace Rendario.XT.Instrument.gen
{

  [System.Runtime.InteropServices.GuidAttribute("73E99D74-ED9B-4C68-96C5-4D81AC5EB491")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
  [System.Runtime.InteropServices.ComImport()]
  public interface ISpecimenShapeStateControl
  {
    
    /// <summary>
    /// As on the slicer state control, CallType is optional and defaults to the enum's zero value
    /// when omitted.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SetTargetValue([System.Runtime.InteropServices.InAttribute()] enSpecimenShapeType State, [System.Runtime.InteropServices.InAttribute()] Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
      enSpecimenShapeType Value { get; }
  }
}
