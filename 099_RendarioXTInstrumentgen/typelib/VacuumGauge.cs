// Stands in for VacuumGauge of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("F646BB0C-716B-4B2E-8F5D-BE77E64BD5F3")]
    [CoClass(typeof(VacuumGaugeClass))]
    public interface VacuumGauge : IVacuumGauge, IVacuumGaugeEvents_Event
    {
    }
}
