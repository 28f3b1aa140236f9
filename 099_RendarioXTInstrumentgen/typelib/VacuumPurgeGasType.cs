// Stands in for VacuumPurgeGasType of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("B60BE52D-6369-4EEF-8569-09D4FA84FAEA")]
    [CoClass(typeof(VacuumPurgeGasTypeClass))]
    public interface VacuumPurgeGasType : IVacuumPurgeGasType, IVacuumPurgeGasTypeEvents_Event
    {
    }
}
