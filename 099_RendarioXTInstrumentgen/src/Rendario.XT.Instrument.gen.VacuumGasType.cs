/*
 * Declares the vacuum gas type as a creatable COM interface. Calling new on it creates a
 * VacuumGasTypeClass, and the provider relays IVacuumGasTypeEvents.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, ComEventInterface(typeof(IVacuumGasTypeEvents), typeof(IVacuumGasTypeEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FCanCreate), CoClass(typeof(VacuumGasTypeClass)), Guid("e76ed2cd-430a-4e30-806c-cb526f583f45")]
    public interface VacuumGasType : IVacuumGasType, IVacuumGasTypeEvents_Event
    {
    }
}
