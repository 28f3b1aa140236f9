/*
 * Declares the tungsten electron beam as a creatable COM interface. It reuses the shared
 * ICPBeamEvents interface, and calling new on it creates a TungstenElectronBeamClass.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, ComEventInterface(typeof(ICPBeamEvents), typeof(ICPBeamEvents_EventProvider)), Guid("29051e03-eb4d-4665-be5a-543da08c23df"), TypeLibType(TypeLibTypeFlags.FCanCreate), CoClass(typeof(TungstenElectronBeamClass))]
    public interface TungstenElectronBeam : ITungstenElectronBeam, ICPBeamEvents_Event
    {
    }
}
