// Stands in for VacuumSensorOnOff of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("E28E3CD2-E7E7-4380-85A4-509825EFF87A")]
    [CoClass(typeof(VacuumSensorOnOffClass))]
    public interface VacuumSensorOnOff : IVacuumSensorOnOff, IVacuumSensorOnOffEvents_Event
    {
    }
}
