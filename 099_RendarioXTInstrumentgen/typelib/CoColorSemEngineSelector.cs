// Stands in for CoColorSemEngineSelector of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("7375fe0e-b045-4402-88f2-231b45a8cb8c")]
    [CoClass(typeof(CoColorSemEngineSelectorClass))]
    public interface CoColorSemEngineSelector : IColorSemEngineSelector, IColorSemEngineSelectorEvents_Event
    {
    }
}
