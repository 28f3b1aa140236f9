/*
 * Declares a dual COM interface for specimen exchange that runs the post-load actions on request
 * and reports the current SpecimenExchangeState.
 */
namespace Rendario.XT.Instrument.gen
{

  [System.Runtime.InteropServices.GuidAttribute("65613967-445F-485E-8F5A-735C8C254E7D")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
  [System.Runtime.InteropServices.ComImport()]
  public interface ISpecimenExchange
  {
    
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ExecutePostLoadActions();
      /// <summary>
      /// Read-only; it has the same SpecimenExchangeState type that OnStateChanged delivers.
      /// </summary>
      SpecimenExchangeState State { get; }
  }
}
