// Stands in for CoColorSemManager of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("53877e84-cdca-4ea7-bee5-f78098634caf")]
    [CoClass(typeof(CoColorSemManagerClass))]
    public interface CoColorSemManager : IColorSemManager, IColorSemManagerEvents_Event
    {
    }
}
