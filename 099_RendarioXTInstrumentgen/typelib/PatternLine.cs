// Stands in for PatternLine of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("238A05CC-C932-47E1-9A01-7A9F9B5AF1C9")]
    [CoClass(typeof(PatternLineClass))]
    public interface PatternLine : IPatternLine, IPatternLineEvents_Event, IPatternShape, IXMLPersist
    {
    }
}
