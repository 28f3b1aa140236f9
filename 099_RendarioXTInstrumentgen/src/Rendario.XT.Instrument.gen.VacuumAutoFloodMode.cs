/*
 * Declares the auto flood mode as a creatable COM interface. Calling new on it creates a
 * VacuumAutoFloodModeClass, and the listed provider bridges its events.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, ComEventInterface(typeof(IVacuumAutoFloodModeEvents), typeof(IVacuumAutoFloodModeEvents_EventProvider)), CoClass(typeof(VacuumAutoFloodModeClass)), Guid("80b0264e-4070-466f-982f-6b2a71073559"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public interface VacuumAutoFloodMode : IVacuumAutoFloodMode, IVacuumAutoFloodModeEvents_Event
    {
    }
}
