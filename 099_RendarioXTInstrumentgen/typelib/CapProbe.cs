// Stands in for CapProbe of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("cc447577-bc53-44b7-90e8-a3226dcfe05f")]
    [CoClass(typeof(CapProbeClass))]
    public interface CapProbe : ICapProbe
    {
    }
}
