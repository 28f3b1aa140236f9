// Stands in for PatternEngines of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("7689F49D-5C5B-473A-ABF6-82B0B407E88C")]
    [CoClass(typeof(PatternEnginesClass))]
    public interface PatternEngines : IPatternEngines, IPatternEnginesEvents_Event, IEnumerable
    {
    }
}
