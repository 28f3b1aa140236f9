/*
 * Declares the bake-out as a creatable COM interface. Its events come from
 * IVacuumBakeOut_GIVBehavior_Events, and calling new on it creates a VacuumBakeOutClass.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, Guid("4be62ea2-47e1-42f2-ab9a-729c3374b06c"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComEventInterface(typeof(IVacuumBakeOut_GIVBehavior_Events), typeof(IVacuumBakeOut_GIVBehavior_Events_EventProvider)), CoClass(typeof(VacuumBakeOutClass))]
    public interface VacuumBakeOut : IVacuumBakeOut, IVacuumBakeOut_GIVBehavior_Events_Event
    {
    }
}
