using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Declares the EBV request state control as a creatable COM interface. Calling new on it
    /// creates a VacuumEBVRequestStateControlClass, and the listed provider relays its events.
    /// </summary>
    [ComImport, ComEventInterface(typeof(IVacuumEBVRequestStateControlEvents), typeof(IVacuumEBVRequestStateControlEvents_EventProvider)), Guid("bfb9febe-96a4-487c-8210-179cf8cfca72"), TypeLibType(TypeLibTypeFlags.FCanCreate), CoClass(typeof(VacuumEBVRequestStateControlClass))]
    public interface VacuumEBVRequestStateControl : IVacuumEBVRequestStateControl, IVacuumEBVRequestStateControlEvents_Event
    {
    }
}
