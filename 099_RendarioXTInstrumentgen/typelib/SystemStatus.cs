// Stands in for SystemStatus of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("E39A5E84-8444-4EE6-92B6-229008E02CE7")]
    [CoClass(typeof(SystemStatusClass))]
    public interface SystemStatus : ISystemStatus, ISystemStatusEvents_Event, System.Collections.IEnumerable
    {
    }
}
