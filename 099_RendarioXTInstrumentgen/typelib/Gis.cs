// Stands in for Gis of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("80C3C766-E874-467A-BD31-33DCDFCE83C6")]
    [CoClass(typeof(GisClass))]
    public interface Gis : IGIS, IEnumerable
    {
    }
}
