/*
 * Declares the bake-out mode as a creatable COM interface. Calling new on it creates a
 * VacuumBakeOutModeClass, and the listed provider relays its events.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, ComEventInterface(typeof(IVacuumBakeOutModeEvents), typeof(IVacuumBakeOutModeEvents_EventProvider)), Guid("b74d74ef-35d8-4159-88b5-6ec5b2c59e8f"), CoClass(typeof(VacuumBakeOutModeClass)), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public interface VacuumBakeOutMode : IVacuumBakeOutMode, IVacuumBakeOutModeEvents_Event
    {
    }
}
