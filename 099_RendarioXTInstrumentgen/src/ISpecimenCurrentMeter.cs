/*
 * Declares a dual COM interface that exposes a specimen current reading and its validity as
 * read-only properties. Both return interface objects from the common library rather than plain
 * values: a ControlItemFloat for the reading and a ParameterBoolean for validity. Callers read the
 * number and the flag through those objects, and each getter's DispId matches that of its
 * property.
 */
namespace Rendario.XT.Instrument.gen
{

  [System.Runtime.InteropServices.GuidAttribute("448A5DAB-F7AD-4CAB-9AF8-665337A5D39F")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
  [System.Runtime.InteropServices.ComImport()]
  public interface ISpecimenCurrentMeter
  {
    
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    Rendario.XT.Common.gen.ControlItemFloat Value
    {
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
      get;
    }
    
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    Rendario.XT.Common.gen.ParameterBoolean IsValid
    {
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
      get;
    }
  }
}
