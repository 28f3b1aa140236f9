/*
 * Declares an IUnknown-based COM interface for reading and setting the specimen exchange service
 * state and for recording that a holder has been loaded. With no DispIds, calls bind only by
 * vtable slot, so the three methods must keep this order.
 */
namespace Rendario.XT.Instrument.gen
{

  [System.Runtime.InteropServices.GuidAttribute("7AEAAAAC-171D-4CA8-B736-2EEC524270F6")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
  [System.Runtime.InteropServices.ComImport()]
  public interface ISpecimenExchangeServiceState
  {
    
    /// <summary>
    /// Hands the state back through an out parameter instead of a return value, so callers declare
    /// a SpecimenExchangeServiceState variable to receive it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetServiceState([System.Runtime.InteropServices.OutAttribute()] out SpecimenExchangeServiceState ServiceState);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SetServiceState([System.Runtime.InteropServices.InAttribute()] SpecimenExchangeServiceState ServiceState);
    
    /// <summary>
    /// bHolderPresent is passed as an int, not a bool, and holderId and sampleID are plain ints
    /// next to the device type and WaferSamplePresent value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ServiceSetHolderLoaded([System.Runtime.InteropServices.InAttribute()] SpecimenExchangeDeviceType deviceType, [System.Runtime.InteropServices.InAttribute()] int bHolderPresent, [System.Runtime.InteropServices.InAttribute()] WaferSamplePresent sample, [System.Runtime.InteropServices.InAttribute()] int holderId, [System.Runtime.InteropServices.InAttribute()] int sampleID);
  }
}
