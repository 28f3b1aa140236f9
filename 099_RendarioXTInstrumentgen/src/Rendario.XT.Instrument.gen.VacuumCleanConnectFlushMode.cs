/*
 * Declares the clean-connect flush mode as a creatable COM interface. Calling new on it creates a
 * VacuumCleanConnectFlushModeClass, and the listed event provider relays
 * IVacuumCleanConnectFlushModeEvents.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, CoClass(typeof(VacuumCleanConnectFlushModeClass)), Guid("13218b4f-57dd-4dc2-a5c8-cb552efb3687"), ComEventInterface(typeof(IVacuumCleanConnectFlushModeEvents), typeof(IVacuumCleanConnectFlushModeEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public interface VacuumCleanConnectFlushMode : IVacuumCleanConnectFlushMode, IVacuumCleanConnectFlushModeEvents_Event
    {
    }
}
