/*
 * Declares the column heater bake-out as a creatable COM interface. Calling new on it creates a
 * VacuumBakeOutEColumnHeaterClass, and its events come from
 * IVacuumBakeOut_EColumnHeaterBehavior_Events through the listed provider.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, Guid("30387960-6ac2-4474-8038-7c8c640fa6a4"), ComEventInterface(typeof(IVacuumBakeOut_EColumnHeaterBehavior_Events), typeof(IVacuumBakeOut_EColumnHeaterBehavior_Events_EventProvider)), TypeLibType(TypeLibTypeFlags.FCanCreate), CoClass(typeof(VacuumBakeOutEColumnHeaterClass))]
    public interface VacuumBakeOutEColumnHeater : IVacuumBakeOutEColumnHeater, IVacuumBakeOut_EColumnHeaterBehavior_Events_Event
    {
    }
}
