/*
 * Declares a dual COM interface for a source whose only member, InstalledNew, is reached by DispId
 * 5 and takes and returns nothing.
 */
namespace Rendario.XT.Instrument.gen
{

  [System.Runtime.InteropServices.GuidAttribute("C941E0A8-F512-4C13-94B1-99E1B9082B55")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
  [System.Runtime.InteropServices.ComImport()]
  public interface ISource
  {
    
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void InstalledNew();
  }
}
