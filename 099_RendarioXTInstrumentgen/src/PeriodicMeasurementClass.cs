/*
 * Wraps a COM periodic-measurement object whose only managed member is Clear; changes are
 * announced through the IPeriodicMeasurementEvents source interface rather than polled here.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("4306C150-7926-4DA9-814C-E92B87240FA1")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IPeriodicMeasurementEvents\0\0")]
    public class PeriodicMeasurementClass : IPeriodicMeasurement, PeriodicMeasurement, IPeriodicMeasurementEvents_Event
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }
}
