// Stands in for PatternGroup of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    [Guid("7B7BC6E9-16AA-4443-BF98-1A9F319BEEFD")]
    [CoClass(typeof(PatternGroupClass))]
    public interface PatternGroup : IPatternGroup, IPatternGroupEvents_Event, IPatternShape, IXMLPersist, IEnumerable
    {
    }
}
