// Stands in for VacuumValve of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("638A5B32-C7F5-4FDA-B059-8E8F7DA95B85")]
    [CoClass(typeof(VacuumValveClass))]
    public interface VacuumValve : IVacuumValve, IVacuumValveEvents_Event
    {
    }
}
