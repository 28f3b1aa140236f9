// Stands in for VacuumMode of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("6F140715-60AE-4FEA-96EA-E18F0E9FE375")]
    [CoClass(typeof(VacuumModeClass))]
    public interface VacuumMode : IVacuumMode, IVacuumModeEvents_Event
    {
    }
}
