// Stands in for ReducedAreaSettings of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("30D77445-4095-4550-9AF2-7E83940FF0DC")]
    [CoClass(typeof(ReducedAreaSettingsClass))]
    public interface ReducedAreaSettings : IReducedAreaSettings, IReducedAreaSettingsEvents_Event
    {
    }
}
