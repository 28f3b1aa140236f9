// Stands in for VacuumRotaryPump of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("46194D13-4952-4C04-B8C0-E94109CD57DF")]
    [CoClass(typeof(VacuumRotaryPumpClass))]
    public interface VacuumRotaryPump : IVacuumRotaryPump, IVacuumRotaryPumpEvents_Event
    {
    }
}
