// Stands in for BeamCurrents of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("24B53B60-0855-4D56-BE86-246D8BD4E995")]
    [CoClass(typeof(BeamCurrentsClass))]
    public interface BeamCurrents : IBeamCurrents, IBeamCurrentsEvents_Event, IEnumerable
    {
    }
}
